/*
 * Attribute that records the name of a boolean property and an invert flag on a field; it only
 * stores these two values for an editor drawer to read.
 */
using UnityEngine;
using System;

[AttributeUsage(AttributeTargets.All, Inherited = true, AllowMultiple = true)]
public class DevHideInInspectorAttribute : PropertyAttribute
{
   public string refbooleanProperty;
   public bool invertValue;

	public DevHideInInspectorAttribute(string refbooleanProperty,bool invertValue = false)
	{
		this.refbooleanProperty = refbooleanProperty;
		this.invertValue = invertValue;
	}
}
