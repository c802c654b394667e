/*
 * Holds the inspector-assigned narration assets of one pack. It turns a numeric role code, a
 * direction and a variant into either a text fragment or the clip to play. StoryManager calls
 * getFragmentByCode and then getByCode with the same three values for each entry of its narration
 * list, so both methods must map a code to the same field group. Direction 0 selects the e fields
 * and any other value selects the s fields, while _type only matters for codes 11 and 13. Codes
 * other than 0 and 11 to 20 yield null from both methods, and CountdownScript reads the countdown
 * and votation clips from the same pack.
 */
using UnityEngine;

public class AudioPackManager : MonoBehaviour {
    public enum Languages {
        Spanish,
        English,
        French
    }

    public enum Games {
        Animal,
        Classic,
        Internacional
    }

    /// <summary>
    /// language and game are set in the inspector; neither lookup method here reads them.
    /// </summary>
    public Languages language;
    public Games game;
    /// <summary>
    /// Code 0 assets: e and t_e serve direction 0, and s and t_s serve every other direction; this
    /// code has no texture or n_ string.
    /// </summary>
    public AudioClip e;
    public string t_e;
    public AudioClip s;
    public string t_s;

    /// <summary>
    /// Each numbered group bundles a clip, a t_ string, a tx_ texture and an n_ string, and the
    /// number is the code passed in; only 11 and 13 also have a b group, all the others just an a
    /// group.
    /// </summary>
    public AudioClip e_11a;
    public string t_e_11a;
    public Texture tx_e_11a;
    public string n_e_11a;

    public AudioClip s_11a;
    public string t_s_11a;
    public Texture tx_s_11a;
    public string n_s_11a;

    public AudioClip e_11b;
    public string t_e_11b;
    public Texture tx_e_11b;
    public string n_e_11b;

    public AudioClip s_11b;
    public string t_s_11b;
    public Texture tx_s_11b;
    public string n_s_11b;

    public AudioClip e_12a;
    public string t_e_12a;
    public Texture tx_e_12a;
    public string n_e_12a;

    public AudioClip s_12a;
    public string t_s_12a;
    public Texture tx_s_12a;
    public string n_s_12a;

    public AudioClip e_13a;
    public string t_e_13a;
    public Texture tx_e_13a;
    public string n_e_13a;

    public AudioClip s_13a;
    public string t_s_13a;
    public Texture tx_s_13a;
    public string n_s_13a;

    public AudioClip e_13b;
    public string t_e_13b;
    public Texture tx_e_13b;
    public string n_e_13b;

    public AudioClip s_13b;
    public string t_s_13b;
    public Texture tx_s_13b;
    public string n_s_13b;

    public AudioClip e_14a;
    public string t_e_14a;
    public Texture tx_e_14a;
    public string n_e_14a;

    public AudioClip s_14a;
    public string t_s_14a;
    public Texture tx_s_14a;
    public string n_s_14a;

    public AudioClip e_15a;
    public string t_e_15a;
    public Texture tx_e_15a;
    public string n_e_15a;

    public AudioClip s_15a;
    public string t_s_15a;
    public Texture tx_s_15a;
    public string n_s_15a;

    public AudioClip e_16a;
    public string t_e_16a;
    public Texture tx_e_16a;
    public string n_e_16a;

    public AudioClip s_16a;
    public string t_s_16a;
    public Texture tx_s_16a;
    public string n_s_16a;

    public AudioClip e_17a;
    public string t_e_17a;
    public Texture tx_e_17a;
    public string n_e_17a;

    public AudioClip s_17a;
    public string t_s_17a;
    public Texture tx_s_17a;
    public string n_s_17a;

    public AudioClip e_18a;
    public string t_e_18a;
    public Texture tx_e_18a;
    public string n_e_18a;

    public AudioClip s_18a;
    public string t_s_18a;
    public Texture tx_s_18a;
    public string n_s_18a;

    public AudioClip e_19a;
    public string t_e_19a;
    public Texture tx_e_19a;
    public string n_e_19a;

    public AudioClip s_19a;
    public string t_s_19a;
    public Texture tx_s_19a;
    public string n_s_19a;

    public AudioClip e_20a;
    public string t_e_20a;
    public Texture tx_e_20a;
    public string n_e_20a;

    public AudioClip s_20a;
    public string t_s_20a;
    public Texture tx_s_20a;
    public string n_s_20a;

    /// <summary>
    /// Read by CountdownScript: countdown is played when ten seconds remain, and votation, when
    /// assigned, once the time has run out.
    /// </summary>
    public AudioClip countdown;
    public AudioClip votation;

    /// <summary>
    /// Builds a new StoryFragment from the texture, n_ string and t_ string of the group matching
    /// code, direction and _type. The checks are separate ifs, but code can equal only one value,
    /// so at most one assignment runs; r stays null for unknown codes.
    /// </summary>
    public StoryFragment getFragmentByCode(int code, int direction, int _type) {
        StoryFragment r = null;

        // Code 0 passes a null texture and an empty string, which StoryManager takes as the cue to
        // hide its icon and name widgets.
        if (code == 0) {
            if (direction == 0) {
                r = new StoryFragment(null, string.Empty, t_e);
            } else {
                r = new StoryFragment(null, string.Empty, t_s);
            }
        }

        if (code == 11) {
            if (direction == 0) {
                // StoryManager sets _type to 2 when an id 12 card is in play, so for example code
                // 11, direction 0, with 12 present builds from the e_11b group.
                if (_type == 1) {
                    r = new StoryFragment(tx_e_11a, n_e_11a, t_e_11a);
                } else {
                    r = new StoryFragment(tx_e_11b, n_e_11b, t_e_11b);
                }
            } else {
                if (_type == 1) {
                    r = new StoryFragment(tx_s_11a, n_s_11a, t_s_11a);
                } else {
                    r = new StoryFragment(tx_s_11b, n_s_11b, t_s_11b);
                }
            }
        }

        // Single-variant codes ignore _type entirely.
        if (code == 12) {
            if (direction == 0) {
                r = new StoryFragment(tx_e_12a, n_e_12a, t_e_12a);
            } else {
                r = new StoryFragment(tx_s_12a, n_s_12a, t_s_12a);
            }
        }

        if (code == 13) {
            if (direction == 0) {
                if (_type == 1) {
                    r = new StoryFragment(tx_e_13a, n_e_13a, t_e_13a);
                } else {
                    r = new StoryFragment(tx_e_13b, n_e_13b, t_e_13b);
                }
            } else {
                if (_type == 1) {
                    r = new StoryFragment(tx_s_13a, n_s_13a, t_s_13a);
                } else {
                    r = new StoryFragment(tx_s_13b, n_s_13b, t_s_13b);
                }
            }
        }

        if (code == 14) {
            if (direction == 0) {
                r = new StoryFragment(tx_e_14a, n_e_14a, t_e_14a);
            } else {
                r = new StoryFragment(tx_s_14a, n_s_14a, t_s_14a);
            }
        }

        if (code == 15) {
            if (direction == 0) {
                r = new StoryFragment(tx_e_15a, n_e_15a, t_e_15a);
            } else {
                r = new StoryFragment(tx_s_15a, n_s_15a, t_s_15a);
            }
        }

        if (code == 16) {
            if (direction == 0) {
                r = new StoryFragment(tx_e_16a, n_e_16a, t_e_16a);
            }else {
                r = new StoryFragment(tx_s_16a, n_s_16a, t_s_16a);
            }
        }

        if (code == 17) {
            if (direction == 0) {
                r = new StoryFragment(tx_e_17a, n_e_17a, t_e_17a);
            }
            else {
                r = new StoryFragment(tx_s_17a, n_s_17a, t_s_17a);
            }
        }

        if (code == 18) {
            if (direction == 0) {
                r = new StoryFragment(tx_e_18a, n_e_18a, t_e_18a);
            }
            else {
                r = new StoryFragment(tx_s_18a, n_s_18a, t_s_18a);
            }
        }

        if (code == 19) {
            if (direction == 0) {
                r = new StoryFragment(tx_e_19a, n_e_19a, t_e_19a);
            }
            else {
                r = new StoryFragment(tx_s_19a, n_s_19a, t_s_19a);
            }
        }

        if (code == 20) {
            if (direction == 0) {
                r = new StoryFragment(tx_e_20a, n_e_20a, t_e_20a);
            } else {
                r = new StoryFragment(tx_s_20a, n_s_20a, t_s_20a);
            }
        }

        // A null result makes StoryManager skip this entry without showing text or playing audio.
        return r;
    }

    /// <summary>
    /// Uses the same code, direction and _type mapping as getFragmentByCode but returns the
    /// matching clip, returning as soon as a branch matches.
    /// </summary>
    public AudioClip getByCode(int code, int direction, int _type) {
        if(code == 0) { //start and end
            if(direction == 0) { //inicio
                return e;
            } else { //fin
                return s;
            }
        }

        if(code == 11) { //seer
            if (direction == 0) { //inicio
                // _type 1 selects the a clip; any other value, such as the 2 StoryManager uses
                // when code 12 is present, selects b.
                if (_type == 1) {
                    return e_11a;
                } else {
                    return e_11b;
                }                
            } else { //fin
                if (_type == 1) {
                    return s_11a;
                } else {
                    return s_11b;
                }
            }
        }

        if(code == 12) { //infiltrado
            if (direction == 0) { //inicio
                return e_12a;
            } else { //fin
                return s_12a;
            }
        }

        if (code == 13) { //bruja
            if (direction == 0) { //inicio
                if (_type == 1) {
                    return e_13a;
                } else {
                    return e_13b;
                }   
            } else { //fin
                if (_type == 1) {
                    return s_13a;
                } else {
                    return s_13b;
                }
            }
        }

        if (code == 14) { //ladron
            if (direction == 0) { //inicio
                return e_14a;
            } else {
                return s_14a;
            }
        }

        if (code == 15) { //vigilante
            if (direction == 0) { //inicio
                return e_15a;
            } else {
                return s_15a;
            }
        }

        if (code == 16) { //camarasdeseguridad
            if (direction == 0) { //inicio
                return e_16a;
            } else {
                return s_16a;
            }
        }

        if (code == 17) { //portugues
            if (direction == 0) { //inicio
                return e_17a;
            } else {
                return s_17a;
            }
        }

        if (code == 18) { //chino
            if (direction == 0) { //inicio
                return e_18a;
            } else {
                return s_18a;
            }
        }

        if (code == 19) { //enchufado
            if (direction == 0) { //inicio
                return e_19a;
            } else {
                return s_19a;
            }
        }

        if (code == 20) { //world_clock
            if (direction == 0) { //inicio
                return e_20a;
            } else {
                return s_20a;
            }
        }

        // Only reached for codes that getFragmentByCode also returns null for, so StoryManager
        // skips those entries before it would assign this result.
        return null;
    }
}
