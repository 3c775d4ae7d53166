/*
 * Turns this object every frame so it faces the same direction as the assigned camera.
 */
using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour
{
 public Camera m_Camera;
    void Update()
    {
        transform.LookAt(transform.position + m_Camera.transform.rotation * Vector3.forward,
                         m_Camera.transform.rotation * Vector3.up);
    }

   }
