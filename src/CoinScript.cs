/*
 * An empty behaviour that adds no fields and no frame methods.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour
{
}
