using UnityEngine;

/// <summary>The unlock price on a map button (MapCoin1) or a car button (CarCoin1).</summary>
public class MapCoin : MonoBehaviour
{
    public int MapCoin1;
    public int CarCoin1;
}
