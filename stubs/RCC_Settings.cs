// Stand-in for the vehicle controller's settings (RCC_Settings): the two steering flags the scripts set.
public class RCC_Settings
{
	public static RCC_Settings instance = new RCC_Settings();
	public bool useAccelerometerForSteering, useSteeringWheelForSteering;
}
