/*
 * Drives one HUD slot. For a skill slot (Qshot false), Start copies the skill's mana cost and icon
 * from playershoot. Update then shows the remaining cooldown in grey to one decimal. When ready it
 * shows green "OK" if jmlbomb covers the cost, or red "NO" if not. With Qshot set, the icon swaps
 * between the focus and spread sprites instead.
 */
using UnityEngine;

public class skill_status : MonoBehaviour
{
	playershoot ply;

    public bool Qshot;

    public Sprite spread,focus;

    public int skillno;

    public TextMesh tm;
    public TextMesh mana;

    public SpriteRenderer spr;

    void Start() {
        ply=FindObjectOfType<playershoot>();
        if(!Qshot) {
            mana.text=ply.skillmana[skillno].ToString();
            spr.sprite=ply.skillsprt[skillno];
        } else { 
            
        }
    }
	
	void Update ()
    {
        if(Qshot) {
            if(ply.infocus) {
                spr.sprite=focus;
            } else {
                spr.sprite=spread;
            }
        } else {
            // Matches the rule playershoot uses to trigger a skill: cooldown at or below zero, and
            // mana no greater than jmlbomb.
            if(ply.skillcurdelay[skillno]>0) {
                tm.text=ply.skillcurdelay[skillno].ToString("0.0");
                tm.color=Color.grey;
            } else {
                if(ply.jmlbomb>=ply.skillmana[skillno]  ) {
                    tm.text="OK";
                    tm.color=Color.green;
                } else {
                    tm.text="NO";
                    tm.color=Color.red;
                }
            }
        }
    }
}
