// A stand-in for the engine's standard first-person MouseLook script: player.cs only switches it off.
using UnityEngine;

public class MouseLook : MonoBehaviour {
}
