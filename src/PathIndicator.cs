/*
 * Drives a chain of path triggers. Start lights the first one, and each trigger, once crossed,
 * passes its own object name to ActivateNextPath as the index of the next one.
 * CheckIfAllPathSCrossed reports completion once every trigger object has been deactivated.
 */
using UnityEngine;

public class PathIndicator : MonoBehaviour 
{
    public static PathIndicator staticscript;
    public PathIndicatorTrigger[] script_pathArray;

    private bool _isPathComplete;
    void Awake()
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

    void Start()
    {
        script_pathArray[0].ActivatePathTrigger();
       
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.X))
        {
            Debug.Log("Path: " + CheckIfAllPathSCrossed());
        }
    }

    public void ActivateNextPath(string _nextPath)
    {
        // The name must parse as an integer or int.Parse throws. A trigger named "2" activates
        // index 2, and with five entries a name of "5" activates nothing.
        if (script_pathArray.Length > int.Parse(_nextPath))
        {
            script_pathArray[int.Parse(_nextPath)].ActivatePathTrigger();
        }
    }

    public bool CheckIfAllPathSCrossed()
    {
        // Stops at the first trigger that is still active and returns false; it returns true only
        // when all of them are inactive. With an empty array the loop never runs, so the field's
        // last value (false at first) is returned.
        for (int index = 0; index < script_pathArray.Length; index++)
        {
            if(script_pathArray[index].gameObject.activeInHierarchy)
            {
                _isPathComplete = false;
                break;
            }
            else
            {
                _isPathComplete = true;
            }
        }

        return _isPathComplete;
    }
}
