using UnityEngine;


public enum TransformProperty { Position, Rotation, Scale }
public enum Direction { X ,Y,Z}

/// <summary>
/// Serializable so fields of this type show in the Inspector, where Multiply is limited to -10 to
/// 10.
/// </summary>
[System.Serializable]
/// <summary>
/// A custom Object which stores different transform properties for that Object.
/// </summary>
public class ObjectCustom
{


	public GameObject MainObject;
	public TransformProperty transformPropery;
	public Direction direction;
	[Range(-10, 10)]
	public float Multiply;
}
