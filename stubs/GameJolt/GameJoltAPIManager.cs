// Stand-in for the Game Jolt API's manager: the game only declares a field of this type.
using UnityEngine;

public class GameJoltAPIManager : MonoBehaviour {
}
