/*
 * Declares an empty component, usable only as a marker on an object.
 */
using UnityEngine;

public class GdzieJestDupa : MonoBehaviour
{
}
