using UnityEngine;

/// <summary>
/// Car selection camera: moves along the row of showroom cars and tells which one is shown.
/// </summary>
public class CameraHandler : MonoBehaviour
{
    public static CameraHandler staticscript;

    public GameObject[] mg_cars;

    int mi_currentCar;

    void OnEnable()
    {
        if (staticscript == null)
        {
            staticscript = this;
        }
    }

    void OnDisable()
    {
        if (staticscript != null)
        {
            staticscript = null;
        }
    }

    /// <summary>
    /// Stops at the last car.
    /// </summary>
    public void NextCar()
    {
        if (mi_currentCar < mg_cars.Length - 1)
        {
            mi_currentCar++;
            MoveToCar();
        }
    }

    /// <summary>
    /// Stops at the first car.
    /// </summary>
    public void PrevCar()
    {
        if (mi_currentCar > 0)
        {
            mi_currentCar--;
            MoveToCar();
        }
    }

    /// <summary>
    /// Car numbers start at 1, as PlayerCar_1 does.
    /// </summary>
    public int CarSelected()
    {
        return mi_currentCar + 1;
    }

    void MoveToCar()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", mg_cars[mi_currentCar].transform.position.x, "time", 0.5f, "easetype", iTween.EaseType.linear));
    }
}
