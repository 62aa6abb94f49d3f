/*
 * Empty behaviour; tests check only its inherited enabled flag.
 */
using UnityEngine;

public class Path_ : MonoBehaviour
{
}
