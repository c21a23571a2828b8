/*
 * Tracks what the bucket's trigger touches. A "Beach"-tagged collider loads sand, then a
 * "Truck"-tagged one unloads it and marks the truck ready. The next Update switches control from
 * the excavator to the truck, retargets the camera and swaps the arrows and hydraulic objects.
 */
using UnityEngine;

public class JawScript : MonoBehaviour {

	public GameObject SandInBucket;
	public GameObject SandInTruck;
	public GameObject Excavator;
	public GameObject Truck;
	public GameObject Cam;
	public GameObject SecondaryCam;
	public GameObject TruckArrow;
	public GameObject ExcavatorArrow;
	public GameObject DisableOnHydraulic;
	public GameObject EnableOnHydraulic;
	public GameObject HydraulicButton;

	private bool isSandInBucket;
	private bool isTruckReadyToActivate;
	/// <summary>
	/// Set after the handover so that Update runs it once rather than every frame.
	/// </summary>
	private bool isAlreadyEntered; 


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (isTruckReadyToActivate && !isAlreadyEntered) { 
			Excavator.GetComponent<RCCCarControllerV2>().enabled  = false;
			Truck.GetComponent<RCCCarControllerV2>().enabled  = true;
			Truck.GetComponent<Rigidbody>().drag = 1;
			Truck.GetComponent<Rigidbody>().mass = 6000;
			Cam.SetActive (true);
			Cam.GetComponent<SmoothFollow>().target = Truck.transform;
			Cam.GetComponent<SmoothFollow>().target1 = Truck.transform;
			Cam.GetComponent<SmoothFollow>().target2 = Truck.transform;
			ExcavatorArrow.SetActive (false);
			TruckArrow.SetActive (true);
			DisableOnHydraulic.SetActive (true);
			EnableOnHydraulic.SetActive (false);
			HydraulicButton.SetActive (false);
			isAlreadyEntered = true;
		}
	}

	void OnTriggerEnter(Collider other){

		if (other.gameObject.tag == "Beach") { 
			SandInBucket.SetActive (true);
			isSandInBucket = true;

		}
		// This only counts after a Beach contact; touching the truck with an empty bucket does
		// nothing.
		if (other.gameObject.tag == "Truck" && isSandInBucket) {
			SandInTruck.SetActive(true);
			isTruckReadyToActivate = true;
		}

	}

}
