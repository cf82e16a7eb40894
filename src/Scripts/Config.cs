/*
 * Holds shared static limits for sensitivity and the startup camera rotation time.
 */
using UnityEngine;

public class Config
{
    public static readonly int MIN_SENSITIVITY = 30;

    public static readonly int MAX_SENSITIVITY = 200;
    public static readonly float STARTUP_CAMERA_ROTATE_DURATION = 10f;
}
