// Stand-in for the Invector third-person controller asset: the members the game's scripts use.
// Nothing moves the character here; the host moves it.
using UnityEngine;

namespace Invector.CharacterController
{
    public class vThirdPersonController : MonoBehaviour { }
}

/// <summary>An action zone; autoAction makes the character run its action without a button.</summary>
public class vTriggerAction : MonoBehaviour { public bool autoAction; }

/// <summary>The on-screen joystick; stopMovement holds the character still.</summary>
public class InvectorJoystick : MonoBehaviour { public bool stopMovement; }
