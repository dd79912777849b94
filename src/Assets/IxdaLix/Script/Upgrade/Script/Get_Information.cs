using UnityEngine;

/// <summary>
/// The popup telling where a material is got; the star-up's source list closes it.
/// </summary>
public class Get_Information : MonoBehaviour
{
    public static Get_Information Instance;

    void Awake()
    {
        Instance = this;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
