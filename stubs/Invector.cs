// Stand-in for the Invector third-person controller package: the walking player, its camera
// namespace and the joystick's stopMovement lock. No movement is simulated.
using UnityEngine;

namespace Invector.CharacterController
{
    public class vThirdPersonController : MonoBehaviour { }
}

namespace Invector.vCamera
{
    public class vThirdPersonCamera : MonoBehaviour { }
}

public class InvectorJoystick : MonoBehaviour
{
    public bool stopMovement;
}
