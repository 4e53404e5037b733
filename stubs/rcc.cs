// Stand-ins for the car camera asset (RCC_Camera, only held in fields) and Unity's Standard Assets
// vehicles namespace, which measure names in a using.
using UnityEngine;

public class RCC_Camera : MonoBehaviour {
}

namespace UnityStandardAssets.Vehicles.Car {
}
