/*
 * Each frame, sets the sprite's width to the RectTransform width plus 0.25 and its height to 0.5.
 * Unity uses size only in Sliced or Tiled draw mode.
 */
using TMPro;
using UnityEngine;

public class ResizeAbilityText : MonoBehaviour
{
    [SerializeField]
    private RectTransform RectTransform;
    [SerializeField]
    private SpriteRenderer ResizedSpriteRenderer;
    [SerializeField]
    private TextMeshPro SelectedTextMesh;

    void Update()
    {
        ResizedSpriteRenderer.size = new Vector2(RectTransform.rect.width + 0.25f, 0.5f);
        
    }
}
