// Stand-in for an outside asset: the marker of a minimap package. Only the flag the scripts use.
using UnityEngine;

public class MapMarker : MonoBehaviour
{
    // Shown on the minimap until a script turns it off.
    public bool isActive = true;
}
