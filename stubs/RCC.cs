// A plain stand-in for the car-controller asset's classes that the game's scripts set; it drives
// no car and moves no camera.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
}

public class RCC_CameraConfig : MonoBehaviour
{
    public float distance, height;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float maxspeed, maxEngineRPM;
}

public class RCC_Settings
{
    static RCC_Settings instance;

    /// <summary>One instance, made on first use.</summary>
    public static RCC_Settings Instance => instance ??= new RCC_Settings();

    public bool useSteeringWheelForSteering, useAccelerometerForSteering;
}
