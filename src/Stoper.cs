/*
 * Sets up one track piece from trainDrive: which curve is shown or collidable, which stop barrier
 * is raised, which indicator lights show and blink, and whether the speed-limit sign and road
 * crossing appear. loadIngStopperSetUp is the entry point. It picks one switch branch and calls
 * the small helpers setFrontTrack, setRearTrack, stopperSetUp and StoperActiveStat. The front
 * branches also start the blinkGreen loop, which reads textures from the shared TextureContainer.
 * lightObj needs at least six entries, because blinkGreen reads indices 0 to 5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Stoper : MonoBehaviour
{
    /// <summary>
    /// Any value other than the six listed cases falls to the default branch, which sets up stops,
    /// speed limit and crossing instead of curves.
    /// </summary>
    public DriveType trainDrive;

    [SerializeField]
    private SpeedTrackChange speedTrackChange;

    //for Train Track Logic
    public GameObject lCurve, rCurve, LStop, RStop, SignBoard, stopper, speedLimiter,speedLimiter1, crossing;
    [HideInInspector]
    public Material LeftD, RightD;

    [SerializeField]
    private GameObject DTrigger;

    //for Train Track Variable
    public bool stoper, speedLimit, RoadCrossing;

    /// <summary>
    /// Used only in the default branch when speedLimit is true; it is passed to cgangeMat on each
    /// speed sign.
    /// </summary>
    [HideInInspector]
    public int matNmber;

    /// <summary>
    /// Becomes the GameObject name of each speed sign.
    /// </summary>
    [HideInInspector]
    public string TrainSpeedLimit;

    Transform stp;

    //for Speed Limit Changer
    [SerializeField]
    Material[] mat;

    //for Stop Indicator
    [SerializeField]
    private GameObject[] lightObj;

    [HideInInspector]
    public bool blinkLight;

    TextureContainer textureContainer;

    public bool dualCurve;

    void Start()
    {
        textureContainer = (TextureContainer)FindObjectOfType(typeof(TextureContainer));
    }

    /// <summary>
    /// Looks up TextureContainer again so its textures are available even if this runs before
    /// Start.
    /// </summary>
    public void loadIngStopperSetUp()
    {
        textureContainer = (TextureContainer)FindObjectOfType(typeof(TextureContainer));
        switch (trainDrive)
        {
            // Example: FrontLeft keeps both curves active but enables only rCurve's collider,
            // shows lights 1 and 2 with textures 1 and 0, then starts blinking them.
            case DriveType.FrontLeft:
                setFrontTrack(lCurve, false);
                setFrontTrack(rCurve, true);
                lightObj[0].SetActive(false);
                lightObj[1].SetActive(true);
                lightObj[2].SetActive(true);
                lightObj[3].SetActive(false);
                lightObj[1].GetComponent<Renderer>().material.mainTexture = textureContainer.LightIndigatore[1];
                lightObj[2].GetComponent<Renderer>().material.mainTexture = textureContainer.LightIndigatore[0];
                // Without dualCurve both stops are hidden; with it, only the stop on this branch's
                // side gets a barrier.
                if (!dualCurve)
                {
                    LStop.SetActive(false);
                    RStop.SetActive(false);
                }
                else
                {
                    stopperSetUp(LStop, true);
                }

                StartCoroutine(blinkGreen());

                break;
            case DriveType.FrontRight:
                setFrontTrack(lCurve, true);
                setFrontTrack(rCurve, false);
                lightObj[0].SetActive(true);
                lightObj[1].SetActive(false);
                lightObj[2].SetActive(false);
                lightObj[3].SetActive(true);
                lightObj[0].GetComponent<Renderer>().material.mainTexture = textureContainer.LightIndigatore[1];
                lightObj[3].GetComponent<Renderer>().material.mainTexture = textureContainer.LightIndigatore[0];
                if (!dualCurve)
                {
                    LStop.SetActive(false);
                    RStop.SetActive(false);
                }
                else
                {
                    stopperSetUp(RStop, true);
                }

                StartCoroutine(blinkGreen());

                break;
            // The curve made visible and the stop given a barrier are on the same side. REARRIGHT_
            // and REARLEFT_ repeat these steps exactly.
            case DriveType.RearRight:
                setRearTrack(lCurve, true);
                setRearTrack(rCurve, false);
                stopperSetUp(LStop, true);
                break;
            case DriveType.RearLeft:
                setRearTrack(rCurve, true);
                setRearTrack(lCurve, false);
                stopperSetUp(RStop, true);
                break;
            case DriveType.REARRIGHT_:
                setRearTrack(lCurve, true);
                setRearTrack(rCurve, false);
                stopperSetUp(LStop, true);
                break;
            case DriveType.REARLEFT_:
                setRearTrack(rCurve, true);
                setRearTrack(lCurve, false);
                stopperSetUp(RStop, true);
                break;
            // Curves and lights are left untouched here; only stops, speed signs and the crossing
            // are set.
            default:
                StoperActiveStat(stoper);
                if (speedLimiter)
                {
                    speedLimiter.SetActive(speedLimit);
                    if (speedLimit)
                    {
                        // The text before the first underscore in the object's name must be
                        // exactly "DS" for the second sign to be shown. A name without underscores
                        // is compared whole.
                        string[] nameParts = gameObject.name.Split('_');
                        if(nameParts[0]=="DS")
                        {
                            speedLimiter1.SetActive(true);
                            speedLimiter1.transform.GetChild(0).GetComponent<SpeedTrackChange>().cgangeMat(matNmber);
                            speedLimiter1.transform.GetChild(0).gameObject.name = TrainSpeedLimit;
                        }
                        speedTrackChange.cgangeMat(matNmber);
                        speedTrackChange.gameObject.name = TrainSpeedLimit;
                    }
                }
                if (crossing)
                {
                    crossing.SetActive(RoadCrossing);
                }
                break;
        }
    }

    /// <summary>
    /// The field stoper decides the result, not the bo parameter. The stopper's second child must
    /// carry a Barrier_, and its rotation starts only when stoper is true.
    /// </summary>
    void stopperSetUp(GameObject stopper, bool bo = true)
    {
        Barrier_ barrier = stopper.transform.GetChild(1).transform.GetComponent<Barrier_>();
        barrier.enabled = stoper;
        stopper.SetActive(stoper);
        if (stoper)
        {
            barrier._startRotation();
        }
    }

    /// <summary>
    /// Clears the tag on the curve whether it is shown or hidden.
    /// </summary>
    void setRearTrack(GameObject curve, bool bo)
    {
        curve.SetActive(bo);
        curve.tag = "Untagged";
    }

    /// <summary>
    /// The curve always stays visible; bo only toggles its MeshCollider. DTrigger is switched on
    /// each call.
    /// </summary>
    void setFrontTrack(GameObject curve, bool bo)
    {
        DTrigger.SetActive(true);
        curve.SetActive(true);
        curve.transform.GetComponent<MeshCollider>().enabled = bo;
    }

    /// <summary>
    /// Checks direct children only, so every child named RStop is toggled and deeper descendants
    /// are not.
    /// </summary>
    void StoperActiveStat(bool state)
    {
        foreach (Transform child in transform)
        {
            if (child.name == "RStop")
            { child.gameObject.SetActive(state); }
        }
    }

    /// <summary>
    /// Shows texture 1 on every active light, then texture 0, so a light hidden by the setup never
    /// changes.
    /// </summary>
    IEnumerator blinkGreen()
    {
        if (lightObj[0].activeSelf)
        {
            lightObj[0].GetComponent<Renderer>().material.mainTexture = textureContainer.LightIndigatore[1];
        }
        if (lightObj[1].activeSelf)
        {
            lightObj[1].GetComponent<Renderer>().material.mainTexture = textureContainer.LightIndigatore[1];
        }
        if (lightObj[2].activeSelf)
        {
            lightObj[2].GetComponent<Renderer>().material.mainTexture = textureContainer.LightIndigatore[1];
        }
        if (lightObj[3].activeSelf)
        {
            lightObj[3].GetComponent<Renderer>().material.mainTexture = textureContainer.LightIndigatore[1];
        }
        if (lightObj[4].activeSelf)
        {
            lightObj[4].GetComponent<Renderer>().material.mainTexture = textureContainer.LightIndigatore[1];
        }
        if (lightObj[5].activeSelf)
        {
            lightObj[5].GetComponent<Renderer>().material.mainTexture = textureContainer.LightIndigatore[1];
        }

        // Each phase lasts 0.5 seconds, so one full blink takes a second.
        yield return new WaitForSeconds(0.5f);
        if (lightObj[0].activeSelf)
        {
            lightObj[0].GetComponent<Renderer>().material.mainTexture = textureContainer.LightIndigatore[0];
        }
        if (lightObj[1].activeSelf)
        {
            lightObj[1].GetComponent<Renderer>().material.mainTexture = textureContainer.LightIndigatore[0];
        }
        if (lightObj[2].activeSelf)
        {
            lightObj[2].GetComponent<Renderer>().material.mainTexture = textureContainer.LightIndigatore[0];
        }
        if (lightObj[3].activeSelf)
        {
            lightObj[3].GetComponent<Renderer>().material.mainTexture = textureContainer.LightIndigatore[0];
        }
        if (lightObj[4].activeSelf)
        {
            lightObj[4].GetComponent<Renderer>().material.mainTexture = textureContainer.LightIndigatore[0];
        }
        if (lightObj[5].activeSelf)
        {
            lightObj[5].GetComponent<Renderer>().material.mainTexture = textureContainer.LightIndigatore[0];
        }
        yield return new WaitForSeconds(0.5f);
        // Starts a fresh copy of itself, so the blinking repeats with no end condition in this
        // class.
        StartCoroutine(blinkGreen());
    }
}
