/*
 * Collects the `Card` components under the object tagged "CardPanel" at `Start`. Each frame it
 * finds `GameData` if it is missing, recomputes the role total from the selected cards and derives
 * a player count from it.
 */
using UnityEngine;

public class GameSceneManager : MonoBehaviour {

	public GameData _playerManager;
	bool _playerManagerEmulated=false;
	int _playerNumberEmulated;
	bool _configured = false;

	public UILabel numberPlayersLabel;
	public int numberRoles;
	public Card[] cards;
	public int numberCharacters;
	int _lastNumberCharacters;

	// Use this for initialization
	void Start () {
		this.cards =  GameObject.FindGameObjectWithTag ("CardPanel").GetComponentsInChildren<Card>();
	}

	void Configure() {
		Vector2 values = calculateSelectionValue ();

		// Writes only when the role total changes, so a player count changed elsewhere persists
		// until the selection changes.
		if (this.numberRoles != (int)values.x) {
			this._playerManager.playersNumber = (int)values.y;
			this.numberPlayersLabel.text = values.y.ToString();
			this.numberRoles = (int)values.x;
		}
		this._configured = true;
	}

	/// <summary>
	/// Sums `cardCount` over selected cards; players are roles minus 4 when a Corruptor is
	/// selected, otherwise roles minus 3. For example, 6 roles without a Corruptor gives 3 players.
	/// </summary>
	Vector2 calculateSelectionValue() {
		bool hasCorruptor = false;
		int roles = 0;
		int players = 0;
		foreach (Card c in this.cards) {
			if (c.isSelected) {
				roles += c.cardCount;

				if (c.type == Card.Type.Corruptor) {
					hasCorruptor = true;
				}
			}
		}

		if (hasCorruptor) {
			players = roles - 4;
		} else {
			players = roles - 3;
		}

		return new Vector2(roles, players);
	}

	void Update () {

		if(this._playerManager == null)
		   this._playerManager = GameObject.FindObjectOfType<GameData>();

		this.Configure ();
	}

	/// <summary>
	/// Retries random indices until it hits a card that is unselected or below its max, then checks
	/// that card. It returns 2 for Fanatico, -1 for Corruptor and 1 for any other type.
	/// </summary>
	int selectRandomCard() {
		int steps = 0;
		bool success = false;
		int rand_state = 0;

		while(!success) {
			int r = Random.Range(0, this.cards.Length);
			if( !this.cards[r].isSelected || this.cards[r].cardCount < this.cards[r].maxCardCount) {
				success = true;
				this.cards[r].check();


				if(this.cards[r].type == Card.Type.Fanatico) {
					rand_state = 2;
				} else if (this.cards[r].type == Card.Type.Corruptor) {
					rand_state = -1;
				}else{
					rand_state = 1;
				}
			}
			
			// attemps
			steps ++;
		}
		return rand_state;
	}
}
