/*
 * Drives one selectable role card in the card panel: the `_cfg` fields are applied once
 * `configurationState` is set to 1, and after that clicks change the card's selection and copy
 * count. `check` and `uncheck` set `isSelected`, `cardCount` and the visuals, and mark the card
 * with `_wasUpdated`. A Fanatico card clears `_wasUpdated` on its partner, so that partner's
 * `Update` re-applies `check` or `uncheck` on the next frame. Infiltrado cards find the other
 * Infiltrado through the `GameSceneManager` tagged "Manager" and adjust their counts together. The
 * static `getType` and `getCode` convert between the enum and integer codes that equal the enum
 * value plus ten.
 */
using UnityEngine;

[RequireComponent(typeof(UITexture))]
public class Card : MonoBehaviour {

	/// <summary>
	/// Each non-Null value maps to a code ten higher in `getCode` and `getType`, so Infiltrado (1)
	/// is code 11 and Guarimbero (15) is code 25.
	/// </summary>
	public enum Type {
		Null = 0,
		Infiltrado = 1, 
		Corruptor = 2, 
		Enchufado = 3, 
		Fanatico = 4, 
		Bruja = 5, 
		Ladron = 6, 
		Tentadora = 7, 
		Borracho = 8, 
		Bachaquera = 9, 
		Vigilante = 10,
		Ciudadano = 11, 
		Portu = 12, 
		Chino = 13, 
		Sicario = 14,
		Guarimbero = 15,
	};

	public GameObject coverImage, checkImage;
	public UITexture nameBackground;
	public UILabel nameLabel;

	/// <summary>
	/// `isSelected` is the logical state; when `_wasUpdated` is false, `Update` re-renders the card
	/// from `isSelected` on the next frame.
	/// </summary>
	public bool isSelected, _wasUpdated;
	public Type type;

	/// <summary>
	/// Copied into the live fields by `ConfigureCard` when `configurationState` reaches 1.
	/// </summary>
	public Texture2D _cfgImage;
	public string _cfgName;
	public Type _cfgType;

	/// <summary>
	/// 0 means `Update` does nothing, 1 means configuration is pending, and 2 means the card is
	/// configured and accepts clicks.
	/// </summary>
	public int configurationState = 0;

	UITexture _mainTexture; 
	UILabel _indicator;
	float _longClickDuration = 0.5f;
	float _lastPress = -1;

	/// <summary>
	/// `ConfigureCard` sets `maxCardCount` to 2 for Infiltrado and to 1 for every other listed
	/// type. `cardCount` is summed as roles by `GameSceneManager` and saved by
	/// `PlayerPrefsManager`.
	/// </summary>
	public int maxCardCount = 1;
	public int cardCount = 1;

	void Start() {
		_mainTexture = this.GetComponent<UITexture> ();
		// `checkImage` must have a `UILabel` child; it shows the "xN" copy count.
		_indicator = checkImage.GetComponentInChildren<UILabel>();
	}

	/// <summary>
	/// A Null type matches no case, so `maxCardCount` keeps its previous value.
	/// </summary>
	void ConfigureCard() {
		this.type = this._cfgType;

		_mainTexture.mainTexture = this._cfgImage;
		nameLabel.text = this._cfgName;

		switch(type) {
		case Type.Enchufado:
		case Type.Fanatico:
		case Type.Bruja:
		case Type.Ladron:
		case Type.Tentadora:
		case Type.Borracho:
		case Type.Bachaquera:
		case Type.Vigilante:
		case Type.Portu:
		case Type.Chino:
		case Type.Sicario:
		case Type.Guarimbero:
			maxCardCount = 1;
			break;
		case Type.Corruptor:
			maxCardCount = 1;
			break;
		case Type.Infiltrado:
			maxCardCount = 2;
			break;
		case Type.Ciudadano:
			maxCardCount = 1;
			break;
		}
	}

	/// <summary>
	/// In state 1 the trailing `uncheck` sets `_wasUpdated`, so the state-2 block does not
	/// re-render in that same frame.
	/// </summary>
	void Update () {
		if (this.configurationState == 0) return;
		if (this.configurationState == 1) {
			this.ConfigureCard ();
			this.uncheck ();
			this.configurationState = 2;
		}
		if (this.configurationState == 2 && !this._wasUpdated) {
			if (this.isSelected) {
				this.check ();
			} else {
				this.uncheck ();
			}
		}
	}

	void DoLongClick() {
		Debug.Log("Long press!");
	}

	/// <summary>
	/// A press records its time, and the release compares elapsed time. For example, a press at 2.0
	/// s and a release at 2.6 s gives 0.6 ≥ 0.5, so `DoLongClick` runs.
	/// </summary>
	void OnPress(bool pressed)
	{
		if (pressed) {
			_lastPress = Time.time;
		} else if (Time.time - _lastPress >= _longClickDuration) {
			DoLongClick ();
		}
	}

	/// <summary>
	/// Clicks are ignored until configuration finishes. For single-copy types, count 0 below max 1
	/// checks the card, and count 1 unchecks it, so clicks toggle. Infiltrado always calls `check`
	/// while its count is at most 2, and `check` cycles the count.
	/// </summary>
	public void OnClick(){
		if (this.configurationState != 2)
			return;
		Debug.Log ("Click!");
		if(type != Type.Infiltrado) {
			if (this.cardCount < this.maxCardCount) {
				this.check ();
			} else {
				this.uncheck ();
			}
		} else {
			if (cardCount <= maxCardCount) 
				this.check ();
		}
	}

	/// <summary>
	/// Hides the texture, cover and check mark without touching `isSelected` or `cardCount`.
	/// </summary>
	public void setInvisible() {
		_mainTexture.enabled = false;
		this.coverImage.SetActive(false);
		this.checkImage.SetActive(false);
	}

	public void check() {
		this._wasUpdated = true;
		this.isSelected = true;

		// These types increment up to `maxCardCount`; Ciudadano, further down, increments without
		// a cap.
		if (type == Type.Corruptor || type == Type.Bruja || type == Type.Ladron || type == Type.Bachaquera ||
			type == Type.Tentadora || type == Type.Vigilante || type == Type.Borracho || type == Type.Fanatico || type == Type.Enchufado ||
			type == Type.Portu || type == Type.Chino || type == Type.Sicario || type == Type.Guarimbero) {

			if (this.cardCount < this.maxCardCount) {
				this.cardCount++;
			}
		} else if (this.type == Type.Infiltrado) {
			// The partner is the first Infiltrado in the manager's list whose GameObject name
			// differs from this one, so the two cards need distinct names.
			GameSceneManager sceneManager = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameSceneManager>();
			Card card = null;
			foreach (Card c in sceneManager.cards) {
				if (c.type == Type.Infiltrado && (!c.gameObject.name.Equals(this.gameObject.name))) {
					card = c;
					break;
				}
			}

			// Count transitions, written as this/other: 0/2 becomes 1/1, because the other card's
			// `uncheck` drops it from 2 to 1. 1/1 becomes 2/0. 2/0 resets this card to 0 through
			// `uncheck(true)`.
			if (cardCount == 0) {
				if (card.cardCount == 0 || card.cardCount == 1) {
					cardCount++;
					this._indicator.text = "x" + this.cardCount.ToString();
					this.checkImage.SetActive(true);
				} else if (card.cardCount == 2) {
					cardCount++;
					this._indicator.text = "x" + this.cardCount.ToString();
					this.checkImage.SetActive(true);
					card.uncheck ();
				}
			} else if (cardCount == 1) {
				Debug.Log ("aaaa");
				if (card.cardCount == 0) {
					cardCount++;
					this._indicator.text = "x" + this.cardCount.ToString();
					this.checkImage.SetActive(true);
				} else if (card.cardCount == 1) {
					cardCount++;
					this._indicator.text = "x" + this.cardCount.ToString();
					this.checkImage.SetActive(true);
					card.uncheck ();
				}
			} else if (cardCount == 2) {
				Debug.Log ("vamos 2");
				if (card.cardCount == 0) {
					Debug.Log ("vamos");
					this.uncheck (true);
				}
			}
		} else if (type == Type.Ciudadano) {
			this.cardCount++;
		}

		// Marks the other Fanatico as selected and clears its `_wasUpdated`, so its own `Update`
		// calls `check` on the next frame.
		if (this.type == Type.Fanatico) {
			GameSceneManager sceneManager = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameSceneManager>();

			foreach (Card c in sceneManager.cards) {
				if (c.type == Type.Fanatico && (!c.gameObject.name.Equals(this.gameObject.name))) {
					c.isSelected = true;
					c._wasUpdated = false;
					break;
				}
			}
		}
		// Selected look: cover shown, card fully opaque, name tinted.
		this.coverImage.SetActive(true);
		this._mainTexture.color = new UnityEngine.Color(1.0f, 1.0f, 1.0f);
		this.nameBackground.color = new UnityEngine.Color(1.0f, 1.0f, 1.0f,1.0f);
		this.nameLabel.color = new UnityEngine.Color (1.0f, 206.0f / 255, 0.0f, 1.0f);
	}


	/// <summary>
	/// Non-Infiltrado cards reset fully to count 0. Infiltrado steps down: 2 becomes 1 and stays
	/// selected; 1, or any count when `complete` is true, clears fully; 0 without `complete`
	/// changes nothing except `_wasUpdated`.
	/// </summary>
	public void uncheck(bool complete=false) {
		this._wasUpdated = true;

		if (this.type != Type.Infiltrado) {
			this.isSelected = false;
			this.checkImage.SetActive(false);
			this.coverImage.SetActive(false);
			this.cardCount = 0;
			this._indicator.text = "x" + this.cardCount.ToString();
			float opacity = 0.7f;
			// Unselected look: texture at 0.7 alpha, faint name background, different name colour.
			this._mainTexture.color = new UnityEngine.Color(1.0f, 1.0f, 1.0f, opacity);
			this.nameBackground.color = new UnityEngine.Color(1.0f, 1.0f, 1.0f, 31.0f / 255);
			this.nameLabel.color = new UnityEngine.Color (59.0f / 255, 32.0f / 255, 113.0f / 255, 1.0f);
		} else if (this.cardCount == 2) {
			this.cardCount = 1;
			this._indicator.text = "x" + this.cardCount.ToString();
		} else if (cardCount == 1 || complete == true) {
			this.isSelected = false;
			this.checkImage.SetActive(false);
			this.coverImage.SetActive(false);
			this.cardCount = 0;
			this._indicator.text = "x" + this.cardCount.ToString();
			float opacity = 0.7f;
			this._mainTexture.color = new UnityEngine.Color(1.0f, 1.0f, 1.0f, opacity);
			this.nameBackground.color = new UnityEngine.Color(1.0f, 1.0f, 1.0f, 31.0f / 255);
			this.nameLabel.color = new UnityEngine.Color (59.0f / 255, 32.0f / 255, 113.0f / 255, 1.0f);
		}
		
		if (this.type == Type.Fanatico) {
			GameSceneManager sceneManager = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameSceneManager>();
			
			foreach (Card c in sceneManager.cards) {
				if (c.type == Type.Fanatico && (!c.gameObject.name.Equals(this.gameObject.name))) {
					// Only a selected partner is cleared, so an already deselected partner is not
					// queued for another re-render.
					if (c.isSelected) {
						c.isSelected = false;
						c._wasUpdated = false;
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Inverse of `getCode`; for example, 14 returns Fanatico, and any code outside 11–25 returns
	/// Null.
	/// </summary>
	public static Type getType(int code) {
		Type t = Type.Null;
		switch (code) {
		case 11:
			t = Type.Infiltrado;
			break;
		case 12:
			t = Type.Corruptor;
			break;
		case 13:
			t = Type.Enchufado;
			break;
		case 14:
			t = Type.Fanatico;
			break;
		case 15:
			t = Type.Bruja;
			break;
		case 16:
			t = Type.Ladron;
			break;
		case 17:
			t = Type.Tentadora;
			break;
		case 18:
			t = Type.Borracho;
			break;
		case 19:
			t = Type.Bachaquera;
			break;
		case 20:
			t = Type.Vigilante;
			break;
		case 21:
			t = Type.Ciudadano;
			break;
		case 22:
			t = Type.Portu;
			break;
		case 23:
			t = Type.Chino;
			break;
		case 24:
			t = Type.Sicario;
			break;
		case 25:
			t = Type.Guarimbero;
			break;
		default:
			t = Type.Null;
			break;
		}
		return t;
	}

	/// <summary>
	/// Null, or any value not listed, returns -1.
	/// </summary>
	public static int getCode(Type _t) {
		int t = -1;
		switch (_t) {
		case Type.Infiltrado:
			t = 11;
			break;
		case Type.Corruptor:
			t = 12;
			break;
		case Type.Enchufado:
			t = 13;
			break;
		case Type.Fanatico:
			t = 14;
			break;
		case Type.Bruja:
			t = 15;
			break;
		case Type.Ladron:
			t = 16;
			break;
		case Type.Tentadora:
			t = 17;
			break;
		case Type.Borracho:
			t = 18;
			break;
		case Type.Bachaquera:
			t = 19;
			break;
		case Type.Vigilante:
			t = 20;
			break;
		case Type.Ciudadano:
			t = 21;
			break;
		case Type.Portu:
			t = 22;
			break;
		case Type.Chino:
			t = 23;
			break;
		case Type.Sicario:
			t = 24;
			break;
		case Type.Guarimbero:
			t = 25;
			break;
		default:
			t = -1;
			break;
		}
		return t;
	}
}
