// Stand-in for the RCC car controller package: whether a car takes the player's control, and the
// car camera that keeps the car it follows. No driving is simulated.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl;
}

public class RCC_Camera : MonoBehaviour
{
    public GameObject playerCar;
    public float distance, height;

    public void SetPlayerCar(GameObject car) => playerCar = car;
}
