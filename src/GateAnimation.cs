/*
 * Sets one integer Animator parameter on every left and right gate, either while keys A, B or C
 * are held or through gateState.
 */
using UnityEngine;

public class GateAnimation : MonoBehaviour
{

    public GameObject[] lGate;
    public GameObject[] rGate;

    Animator anim;

    /// <summary>
    /// Start fills both slots, so animateGate needs Start to have run, and every gate needs an
    /// Animator.
    /// </summary>
    GameObject[][] gateContainer = new GameObject[2][];

    void Start()
    {
        gateContainer[0] = lGate;
        gateContainer[1] = rGate;

    }

    void Update()
    {
        if (Input.GetKey(KeyCode.A))
        {
            animateGate("gateOpen", 1);
        }
        if (Input.GetKey(KeyCode.B))
        {
            animateGate("gateOpen", 2);
        }
        if (Input.GetKey(KeyCode.C))
        {
            animateGate("gateOpen", 0);
        }


    }

    void animateGate(string intName, int value)
    {
        for (int j = 0; j < gateContainer.Length; j++)
        {
            for (int i = 0; i < gateContainer[j].Length; i++)
            {
                anim = gateContainer[j][i].GetComponent<Animator>();
                anim.SetInteger(intName, value);
            }
        }
    }

    public void gateState(int k)
    {
        animateGate("gateOpen", k);
    }
}
