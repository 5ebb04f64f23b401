using UnityEngine;

/// <summary>
/// Circles the player until waterSuccess, then drifts away without re-aiming.
/// </summary>
public class SuccessCamera : MonoBehaviour
{
    public Transform Player;
    public GameManager GM;
// Start is called before the first frame update
    void Start()
    {
        // Starts 5 units back, left and above the player.
        transform.position = this.Player.transform.position + new Vector3(-5,5,-5);    
    }

    // Update is called once per frame
    void Update()
    {
        if(GM.waterSuccess){
            print("Working");
            // Forward 2 and up 1 unit per second, in the camera's own axes.
            transform.Translate(Vector3.forward * Time.deltaTime*2);
            transform.Translate(Vector3.up * Time.deltaTime*1);
        }
        else{
             // Sideways motion plus re-aiming each frame gives a rough orbit at 10 units per
             // second.
             transform.Translate(Vector3.right * Time.deltaTime*10);
        transform.LookAt(this.Player.transform);
        }
        
    }
}
