// Stands in for the engine's blur image effect: a plain component the scripts enable and disable;
// its enabled flag is the blur.
using UnityEngine;

public class BlurEffect : MonoBehaviour
{
}
