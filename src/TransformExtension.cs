using UnityEngine;

public static class TransformExtension
{
    public static void SetLocalScaleX(this Transform transform, float x)
    {
        transform.localScale.x = x;
    }

    public static void SetLocalPositionY(this Transform transform, float y)
    {
        transform.localPosition.y = y;
    }
}
