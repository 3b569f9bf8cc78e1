/*
 * Marks a drift when this wheel's sideways slip exceeds 5. It sets one static flag that every
 * instance shares, so the wheel updated last in a frame decides it.
 */
using UnityEngine;




public class drift : MonoBehaviour
{
    public static bool drift_go = false;

    WheelCollider wheel_col;

    WheelHit GroundHit;

    private float startSlipValue = 5f;

    void Start()
    {
        wheel_col = GetComponent<WheelCollider>();
    }

    void Update()
    {
        wheel_col.GetGroundHit(out GroundHit);

        // Abs makes a slide in either direction count, so a slip of -6 becomes 6 and starts a
        // drift.
        float slide = Mathf.Abs(GroundHit.sidewaysSlip);

        if (slide > startSlipValue)
        {
            drift_go = true;
        }
        else
        {
            drift_go = false;
        }

    }
}
