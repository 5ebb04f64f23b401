/*
 * Makes this object chase the GameManager's Character: while more than 3 units away it moves
 * toward it and plays run, otherwise it plays idle.
 */
using UnityEngine;
using UnityEngine.UI;
public class OtherPerson : MonoBehaviour
{
    float distance;
    public GameManager GM;
    public Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        distance = Vector3.Distance(transform.position,GM.Character.transform.position);
        if(distance > 3 ){
            // The step uses local forward before LookAt turns the object, so each frame moves
            // along the facing set on the previous frame.
            transform.Translate(Vector3.forward * Time.deltaTime * 5);
            transform.LookAt(GM.Character.transform);
            run();
        }
        else{
            idle();
        }
        
        
        
    }
    void run(){
         anim.SetBool("idle",false);
        // The run and idle bools are always set as opposites.
        anim.SetBool("run",true);
    }
    void idle(){
         anim.SetBool("idle",true);
        anim.SetBool("run",false);
    }
}
