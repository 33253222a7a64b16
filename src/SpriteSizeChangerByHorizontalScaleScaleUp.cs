using UnityEngine;

public class SpriteSizeChangerByHorizontalScaleScaleUp : MonoBehaviour
{
}
