/*
 * Declares a Unity component that has no fields or behaviour yet.
 */
using UnityEngine;

public class OnlaunchScript : MonoBehaviour
{
}
