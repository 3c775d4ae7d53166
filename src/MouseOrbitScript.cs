/*
 * Orbits a camera around a target. Drag events from a UI EventTrigger set isDrag, and while
 * dragging Update turns mouse motion into yaw x and pitch y. Each frame the camera is then placed
 * distance units back from the target, plus offset, along that rotation. SetTarget swaps the
 * target and picks either a draggable view or a fixed steep angle.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class MouseOrbitScript : MonoBehaviour
{



	public Transform target;

	public float distance = 10.0f;
	public float minDistance = 4f;
	public float maxDistance = 12f;

	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;

	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;

	public bool isDrag;

	public Quaternion rotation;

	public Vector3 position;

	public Vector3 offset = new Vector3();

	public EventTrigger eventTrigger;

	/// <summary>
	/// x is yaw and y is pitch in degrees; Start seeds them from the camera's current angles.
	/// </summary>
	float x = 0.0f;
	float y = 0.0f;
	bool canRotate = true;

	Camera cam;
	Event mouseEvent;
	void Start()
	{
		


		var angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		HandleDragEvent();
		cam = gameObject.GetComponent<Camera>();
		Time.timeScale = 1;
	}

	public void SetTarget(bool canDrag, Transform t, float yOffset){
		target = t;
		offset = new Vector3(offset.x, yOffset, offset.z);
		canRotate = canDrag;
		// The draggable view starts behind the target's facing at 30 degrees pitch and the
		// farthest distance; the fixed view keeps the current distance.
		if (canDrag)
		{
			x = t.eulerAngles.y;
			y = 30;
			distance = maxDistance;
		}
        else
        {
			x = 0;
			y = 70;
		}
		
		rotation = Quaternion.Euler(y, x, 0);
		transform.position = Vector3.zero;
	}


	void Update()
	{




		// SetTarget with canDrag false fixes the view: drags turn nothing.
		if (isDrag && canRotate)
		{
			// With the default speeds, one unit of Mouse X turns x by 250 * 0.02 = 5 degrees.
			x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
			y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
			y = ClampAngle(y, yMinLimit, yMaxLimit);

		}

		rotation = Quaternion.Euler(y, x, 0);

		// target must be set before the first Update. Example: pitch 30 and distance 12 put the
		// camera 6 units above and about 10.4 behind the target before offset is added.
		position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position +offset;


		transform.rotation = rotation;
		transform.position = position;


	}

	float ClampAngle(float angle, float min, float max)
	{
		// Wraps by one turn at most, then clamps to the pitch limits, which are -20 to 80 by
		// default.
		if (angle < -360f)
			angle += 360f;
		if (angle > 360f)
			angle -= 360f;
		return Mathf.Clamp(angle, min, max);
	}

	public void HandleDragEvent()
	{


		EventTrigger.Entry drag = new EventTrigger.Entry();
		EventTrigger.Entry endDrag = new EventTrigger.Entry();

		drag.eventID = EventTriggerType.Drag;
		endDrag.eventID = EventTriggerType.EndDrag;

		drag.callback.AddListener((data) => { OnPointerDrag((PointerEventData)data); });
		endDrag.callback.AddListener((data) => { OnEndDrag((PointerEventData)data); });

		eventTrigger.triggers.Add(drag);
		eventTrigger.triggers.Add(endDrag);
	}

	public void OnPointerDrag(PointerEventData eventData)
	{
		isDrag = true;
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		isDrag = false;
	}

}
