/*
 * Holds one inspector flag on a component with no behaviour.
 */
using UnityEngine;

public class DebugShowMask : MonoBehaviour 
{
  public bool showMask = true;
}
