/*
 * Three static counters, amouzi, amoshot and amolaser, that the tests set and check.
 */
using UnityEngine;

public class controles : MonoBehaviour
{
    public static int amouzi;
    public static int amoshot;
    public static int amolaser;
}
