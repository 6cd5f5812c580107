/*
 * Static 2D overlap tests for a circle against an axis-aligned rectangle, a circle against a
 * circle, and a line segment against a circle.
 */
using UnityEngine;

/// <summary>
/// Math 클래스랑 겹쳐서 D Math로 함.
/// </summary>
public class DMath
{
    public static bool CircleToRect(Vector2 CircleCen, float Radius, Vector2 LeftBottom, Vector2 RightTop)
    {
        float fWidth = RightTop.x - LeftBottom.x;
        float fHeight = RightTop.y - LeftBottom.y;
        // DistCenter is the absolute offset between the circle center and the rectangle center;
        // RightTop.y minus half the height is the center y.
        Vector2 DistCenter = new Vector2(
                                System.Math.Abs(CircleCen.x - LeftBottom.x - fWidth / 2),
                                System.Math.Abs(CircleCen.y - RightTop.y + fHeight / 2)
                            );
        if (DistCenter.x > fWidth / 2 + Radius)
        {
            return false;
        }

        if (DistCenter.y > fHeight / 2 + Radius)
        {
            return false;
        }

        // Once the far cases are rejected, a center inside the half-width or half-height band must
        // overlap an edge, so only corners need the distance test.
        if (DistCenter.x <= fWidth / 2)
        {
            return true;
        }
        if (DistCenter.y <= fHeight / 2)
        {
            return true;
        }

        float fCornerDist_sq = System.Convert.ToSingle(System.Math.Pow(DistCenter.x - fWidth / 2, 2) +
                             System.Math.Pow(DistCenter.y - fHeight / 2, 2));
        return (fCornerDist_sq <= System.Math.Pow(Radius, 2));
    }

    public static bool CircleToCircle(Vector2 CircleCen1, float Radius1, Vector2 CircleCen2, float Radius2)
    {
        float xDistance = Mathf.Pow(CircleCen2.x - CircleCen1.x, 2);
        float yDistance = Mathf.Pow(CircleCen2.y - CircleCen1.y, 2);

        float radius = Radius1 + Radius2;

        // With a strict comparison, circles that exactly touch do not count as a hit.
        return (radius > Mathf.Sqrt(xDistance + yDistance)) ? true : false;
    }

    public static bool LineToCircle(Vector2 LineStartVec2, Vector2 LineEndVec2, Vector2 CircleCenVec2, float fRadius)
    {		
		float a = CircleCenVec2.x;
        float b = CircleCenVec2.y;
        float c = LineStartVec2.x;
        float d = LineStartVec2.y;
        float e = LineEndVec2.x;
        float g = LineEndVec2.y;		
		
		// h is a cross-product magnitude, so h / i is the distance from the center to the infinite
		// line through the segment.
		float h= Mathf.Abs( ( e-c ) * ( d-b ) - ( c-a )*( g-d ) );
        float i = Mathf.Sqrt((e - c) * (e - c) + (g - d) * (g - d));
		float j = h/i;
		if(j > fRadius) return false;
	
		float k = Mathf.Sqrt(( a-c )*( a-c ) + ( b-d )*( b-d ));
		// This rejects a circle whose edge is farther from an endpoint than the segment is long:
		// for a segment of length 1 and radius 1, a center 3 from the start fails.
		if(k-fRadius > i) return false;
						
		float l = Mathf.Sqrt(( a-e )*( a-e ) + ( b-g )*( b-g ));
		if(l-fRadius > i) return false;
	
		return true;	
	}    
}
