// A stand-in for the engine's standard first-person CharacterMotor script: player.cs only switches it off.
using UnityEngine;

public class CharacterMotor : MonoBehaviour {
}
