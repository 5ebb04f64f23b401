/*
 * Each frame, keeps this object 4 units above the car chosen by gameplay.count.
 */
using UnityEngine;

public class RefreshPosition : MonoBehaviour
{
    public GameManager GM;
    void Start()
    {
        
    }

    void Update()
    {
        transform.position = GM.playerCar[gameplay.count].transform.position + new Vector3(0, 4, 0);
    }
}
