// Stand-in for the platformer kit's CharacterMotor (outside code that can't be had here), written from
// PlayerMove's calls: it pushes and turns the Rigidbody. See README.md.
using System;
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	// How far the last MoveTo target was.
	[HideInInspector] public float DistanceToTarget;

	// Pushes the body toward destination while it is farther than stopDistance.
	public bool MoveTo(Vector3 destination, float acceleration, float stopDistance, bool ignoreY)
	{
		Vector3 position = transform.position;
		if (ignoreY) destination.y = position.y;
		DistanceToTarget = (destination - position).magnitude;
		if (DistanceToTarget <= stopDistance) return true;
		rigidbody.AddForce((destination - position).normalized * acceleration, ForceMode.Acceleration);
		return false;
	}

	// Turns the yaw toward lookPos, by turnSpeed x deltaTime of the angle left.
	public void RotateToDirection(Vector3 lookPos, float turnSpeed, bool ignoreY)
	{
		Vector3 to = lookPos - transform.position, angles = transform.eulerAngles;
		if (to.x == 0 && to.z == 0) return;
		float target = (float)(Math.Atan2(to.x, to.z) * 180 / Math.PI);
		float left = ((target - angles.y) % 360 + 540) % 360 - 180;
		angles.y = (angles.y + left * Math.Min(1, turnSpeed * Time.deltaTime) + 360) % 360;
		transform.eulerAngles = angles;
	}

	// Slows the speed (horizontal only with ignoreY) by the fraction deceleration and caps it at maxSpeed.
	public void ManageSpeed(float deceleration, float maxSpeed, bool ignoreY)
	{
		Vector3 v = rigidbody.velocity;
		Vector3 moving = new Vector3(v.x, ignoreY ? 0 : v.y, v.z) * (1 - deceleration);
		if (moving.magnitude > maxSpeed) moving = moving.normalized * maxSpeed;
		rigidbody.velocity = new Vector3(moving.x, ignoreY ? v.y : moving.y, moving.z);
	}
}
