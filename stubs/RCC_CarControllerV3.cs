// Stand-in for an outside asset: the car controller of a vehicle package. Only the two groups that
// Player switches off, which it makes as its own children when it awakes.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public GameObject allContactParticles, allAudioSources;

    void Awake()
    {
        allContactParticles = TWTools.AddChild(gameObject);
        allContactParticles.name = "All Contact Particles";
        allAudioSources = TWTools.AddChild(gameObject);
        allAudioSources.name = "All Audio Sources";
    }
}
