/*
 * An empty component marked to run in edit mode; it has no members.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParentalGateUpdateButtons : MonoBehaviour {
}
