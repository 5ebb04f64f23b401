/*
 * Tracks checkpoint rings and the water and finish-line triggers for the player's car, and reports
 * results through GameManager flags. Start leaves only ring 0 of level 1, 2 or 7 visible and
 * resets the shared counter. Each CheckPoint hit then reveals the next ring in order and destroys
 * the hit ring 0.1 s later. It also locks further advances for 3 s through allow.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{
    public GameManager GM;
float speed;
float  ballspeed;
public GameObject BlastCar;
int i;
/// <summary>
/// The counter is static, so every Player instance shares the index of the next ring to show.
/// </summary>
public static int countChecks;
GameObject RemoveRing; 
public GameObject Arrow;
public bool allow;
public GameObject Cube;
    void Start()
    {
        allow = true;
        if(GM.Character.activeSelf){
            this.Arrow.SetActive(true);
        }
        else{
               this.Arrow.SetActive(false);
        }
        
        GetComponent<RCC_CarControllerV3>().allContactParticles.SetActive(false);
        countChecks = 1;

        // Levels other than 1, 2 and 7 leave every ring untouched.
        if(GM.Level == 1){    
            for(i =0;i< GM.ringL1.Length;i++){
            if(i>0){
                 print("aaaa");
                GM.ringL1[i].SetActive(false);
                 
            }
        }
        }
       else if(GM.Level == 2){    
            for(i =0;i< GM.ringL2.Length;i++){
            if(i>0){
                GM.ringL2[i].SetActive(false);
            }
        }
        }
        else if(GM.Level == 7){    
            for(i =0;i< GM.ringL7.Length;i++){
            if(i>0){
                GM.ringL7[i].SetActive(false);
            }
        }
        }
    }

    // Update is called once per frame
    void Update()
    {   
      
    }
    private void OnCollisionEnter(Collision other) {
       
    }
    private void OnTriggerEnter(Collider other) {
       
        if(other.gameObject.CompareTag("CheckPoint")){
             
            print("abc");
        // The ring is kept in a field so RingDelay can destroy it. Its marker is switched off at
        // once, even while allow is false.
        RemoveRing = other.gameObject;
         print(allow);
         RemoveRing.GetComponent<MapMarker>().isActive = false;
         print("CoRoutine");

         // A hit while the lock is false neither reveals a ring nor starts the coroutines.
         if(allow == true){
         allow = false;

         if(GM.Level == 1){
            // With 4 rings, hits reveal indices 1, 2 and 3. Later hits only destroy the ring and
            // reset the lock.
            if(countChecks < GM.ringL1.Length)
                {
                GM.ringL1[countChecks].SetActive(true);
                 print("condtiotn level 1 "  + GM.Level);
                countChecks++;
                
            }
            }
            else if(GM.Level == 2){
                if(countChecks < GM.ringL2.Length)
                {
                GM.ringL2[countChecks].SetActive(true);
                print(GM.ringL2[countChecks]);
                print(countChecks);
                 print("condtiotn level 2 "  + GM.Level);
                countChecks++;
                
            }
            }
            else if(GM.Level == 7){
                if(countChecks<GM.ringL7.Length)
                {
                    GM.ringL7[countChecks].SetActive(true);
                    print(countChecks);
                     print("condtiotn level 7 "  + GM.Level);
                countChecks++;
                
                }
            }
         
      StartCoroutine(RingDelay());
      StartCoroutine(AllowAgain());
      }
     }
    
      if(other.gameObject.CompareTag("Water")){
         // SuccessCamera reads waterSuccess, and CameraTranslate sets win 2 seconds later.
         GM.waterSuccess  = true;
        StartCoroutine(CameraTranslate());
      
         
      }
       if(other.gameObject.CompareTag("finishLine")){
        other.gameObject.SetActive(false);
        GetComponent<RCC_CarControllerV3>().allAudioSources.SetActive(false);
         print("win");
             GM.win =true;
      }
    }
    private void OnTriggerStay(Collider other) {
     }
     IEnumerator CameraTranslate(){
       yield return new WaitForSeconds(2f);
       GM.win  = true;
   }
   IEnumerator RingDelay(){
       yield return new WaitForSeconds(0.1f);
         Destroy(RemoveRing);
   }

   void ArrowOn(){
        this.Arrow.SetActive(true);
   }

   void ArrowOff(){
        this.Arrow.SetActive(false);
   }

    IEnumerator AllowAgain(){
     yield return new WaitForSeconds(3f);
     allow = true;
    }
}
