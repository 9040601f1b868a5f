// Stand-in for the car controller asset (RCC): only whether the player may drive the car. Nothing
// drives it here; the host moves it.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour { public bool canControl; }
