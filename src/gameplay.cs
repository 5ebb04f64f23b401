using UnityEngine;

public class gameplay : MonoBehaviour
{
    // Index of the driven car in GameManager.playerCar.
    public static int count;
}
