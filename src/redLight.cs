/*
 * Runs a one-time light change on four lights by swapping materials. Start puts lights 0 and 1 on
 * the off material at index 0 and lights 2 and 3 on the on material at index 1. startRedLight
 * picks a random texture for the shared _material and runs _RedLight, which swaps the two pairs
 * for 20 seconds and then restores them.
 */
using UnityEngine;
using System.Collections;

public class redLight : MonoBehaviour
{

    public GameObject[] lights;
    public Material[] materialsOn, materialsOff;
    public Texture[] textures;
    public Material _material;

    private bool once;

    void Start()
    {
        Debug.Log("0");
        once = false;
        lights[0].GetComponent<Renderer>().material = materialsOff[0];
        lights[1].GetComponent<Renderer>().material = materialsOff[0];

        lights[2].GetComponent<Renderer>().material = materialsOn[1];
        lights[3].GetComponent<Renderer>().material = materialsOn[1];
    }

    public void startRedLight()
    {
        // once is never reset, so later calls do nothing for the life of this component.
        if (!once)
        {
            // Random.Range with ints excludes the upper bound, so the index runs from 0 to
            // textures.Length minus 1.
            _material.mainTexture = textures[Random.Range(0,textures.Length)];
            Debug.Log(_material.mainTexture.name);
            StartCoroutine(_RedLight());
            once = true;
        }
    }

    public IEnumerator _RedLight() {
        yield return new WaitForSeconds(0.1f);
        Debug.Log("1");
        lights[0].GetComponent<Renderer>().material = materialsOn[0];
        lights[1].GetComponent<Renderer>().material = materialsOn[0];

        lights[2].GetComponent<Renderer>().material = materialsOff[1];
        lights[3].GetComponent<Renderer>().material = materialsOff[1];

        // The swapped state holds for 20 seconds after the 0.1-second delay, then it returns to
        // the Start state.
        yield return new WaitForSeconds(20f);

        lights[0].GetComponent<Renderer>().material = materialsOff[0];
        lights[1].GetComponent<Renderer>().material = materialsOff[0];

        lights[2].GetComponent<Renderer>().material = materialsOn[1];
        lights[3].GetComponent<Renderer>().material = materialsOn[1];
    }
}
