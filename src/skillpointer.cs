/*
 * Each frame, places this object jarak units left of the poss entry for the player's current
 * skill, so poss needs a transform for every skill index.
 */
using UnityEngine;

public class skillpointer : MonoBehaviour
{
    playershoot ply;

    public float jarak;

    public Transform[] poss;

    void Start() {
        ply=FindObjectOfType<playershoot>();
    }
    
    void Update() {
        Vector3 pos=poss[ply.curskill].position;
        pos.x-=jarak;
        transform.position=pos;
    }
}
