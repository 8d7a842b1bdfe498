/*
 * Depth-first search by name; at each level a direct child match wins over any deeper match.
 */
using UnityEngine;

public static class TransformDeepChildExtension
{
	public static Transform FindDeepChild( this Transform aParent, string aName )
	{
		Transform result = aParent.Find(aName);
		if( result != null )
			return result;
		
		foreach(Transform child in aParent)
		{
			result = child.FindDeepChild( aName );
			if( result != null )
				return result;
		}
		
		return null;
	}

}
