/*
 * Three-character name entry for the high-score list. It stays active only when the current score
 * earns a place, and it takes input from typed keys or the touch keyboard. Enter, Return or the
 * touch keyboard's done state saves the entry, shows the list, resets the score and hides this
 * object.
 */
using UnityEngine;
using System.Collections.Generic;

public class usertexfild : MonoBehaviour {

    public string curtex;
    public showhiscore lishiscore;

    float m_TimeStamp;
    bool cursor;
    string cursorChar = string.Empty;
    TextMesh texmes;
    bool aktif;
    bool hover;
    int maxStringLength = 3;

    TouchScreenKeyboard kyb;
    // Use this for initialization
    void Start () {
        texmes = GetComponent<TextMesh>();
        texmes.text = string.Empty + curtex;

        List<Scores> ls = HighScoreManager._instance.GetHighScore();
        Scores last = ls[ls.Count - 1];

        // && binds tighter than ||, so the run qualifies by beating the last listed score, or by
        // tying it with a smaller time.
        if (manager.score > last.score || manager.score == last.score && manager.waktu < last.tmr) {
            toggleedit();
        } else {
            gameObject.SetActive(false);
        }
    }

    void OnMouseDown() {
        toggleedit();
    }

    void toggleedit() {
        aktif = !aktif;
        if (aktif) {
            kyb = TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.Default, false, false, false);
        }
    }

    void inserthiscore(string nm) {
        HighScoreManager._instance.SaveHighScore(nm, manager.score, manager.level, manager.waktu);
        lishiscore.show();
        manager.score = 0;
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update () {
        if (aktif) {
            // Every half second the cursor flips. It adds "_" only while the name is under three
            // characters and removes it on the off phase, so cursorChar alternates between empty
            // and one underscore.
            if (Time.time - m_TimeStamp >= 0.5f) {
                m_TimeStamp = Time.time;
                if (!cursor) {
                    cursor = true;
                    if (curtex.Length < maxStringLength) {
                        cursorChar += "_";
                    }
                } else {
                    cursor = false;
                    if (cursorChar.Length != 0) {
                        cursorChar = cursorChar.Substring(0, cursorChar.Length - 1);
                    }
                }
            }
            foreach (char c in Input.inputString) {
                // Backspace drops the last character. Enter or Return ends editing and saves
                // curtex. Any other character is appended only while fewer than three are typed.
                if (c == "\b"[0]) {
                    if (curtex.Length != 0) {
                        curtex = curtex.Substring(0, curtex.Length - 1);
                    }
                } else {
                    if (c == "\n"[0] || c == "\r"[0]) {
                        aktif = false;
                        inserthiscore(curtex);
                    } else {
                        if (curtex.Length < maxStringLength) {
                            curtex += c;
                        }
                    }
                }
            }
            // Trims one character per frame while the touch text is too long, for example "ABCD"
            // becomes "ABC".
            if (kyb.text.Length > maxStringLength) {
                kyb.text = kyb.text.Substring(0, kyb.text.Length - 1);
            }
            if (kyb.active && kyb.done) {
                aktif = false;
                kyb.active = false;
                inserthiscore(kyb.text);
            }

            // Non-empty touch keyboard text is shown instead of the typed curtex.
            if (kyb.text != string.Empty) {
                texmes.text = kyb.text + cursorChar;
            } else {
                texmes.text = string.Empty + curtex + cursorChar;
            }
        }
    }
}
