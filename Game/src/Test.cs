/*
 * Shows the device accelerometer's x, y and z readings in three text fields.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

public class Test : MonoBehaviour
{
    public Text x;
    public Text y;
    public Text z; 

    /// <summary>
    /// The raw ToString values are rewritten every frame, with no smoothing or rounding.
    /// </summary>
    private void Update()
    {
        x.text = Input.acceleration.x.ToString();
        y.text = Input.acceleration.y.ToString();
        z.text = Input.acceleration.z.ToString();
    }

}
