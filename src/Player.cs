/*
 * Holds two static fields, morreu and vida, that scripts and tests read and set.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public static bool morreu;
    public static int vida;
}
