/*
 * Static wave and highscore values; the tests tie wave 6 to unlocking btbarril.
 */
using UnityEngine;

public class respawinimigos : MonoBehaviour
{
    public static int wave;
    public static int highscore;
}
