/*
 * An empty component that also runs in edit mode.
 */
using UnityEngine;


[ExecuteInEditMode()]
class SingleGravitationalLensing : MonoBehaviour
{
}
