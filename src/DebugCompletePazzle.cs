/*
 * Holds two inspector-set hot keys, P and N by default, with no logic of its own.
 */
using UnityEngine;

public class DebugCompletePazzle : MonoBehaviour
{
    public KeyCode hotKeyPlay = KeyCode.P;
    public KeyCode hotKeyNext = KeyCode.N;
}
