using UnityEngine;

/// <summary>
/// Delegate types for callbacks that pass a single value; the class only holds them.
/// </summary>
public class BELREBEXCallback 
{
	//! CALLBACK RETURN ONE INT PARAMATER
	public delegate void CallbackInt( int aInt );

	//! CALLBACK RETURN ONE FLOAT PARAMATER
	public delegate void CallbackFloat( float aFloat );

	//! CALLBACK RETURN ONE STRING PARAMATER
	public delegate void CallbackString(string aStr);

	//! CALLBACK RETURN ONE VECTOR2 PARAMATER
	public delegate void CallbackVector2(Vector2 aVec2);

	//! CALLBACK RETURN ONE VECTOR3 PARAMATER
	public delegate void CallbackVector3(Vector3 aVec3);

	//! CALLBACK RETURN ONE VECTOR4 PARAMATER
	public delegate void CallbackVector4(Vector4 aVec4);
}
