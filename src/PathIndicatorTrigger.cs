/*
 * One step of the path. It starts with its box collider off and a red specular tint, and becomes
 * enterable and green when activated. On player contact it activates the next step by its own name
 * and then deactivates itself.
 */
using UnityEngine;

public class PathIndicatorTrigger : MonoBehaviour 
{
    private PathIndicator script_pathIndicator;
    private Renderer rend;

    public BoxCollider mbox_col;

    void OnEnable()
    {
        mbox_col = this.gameObject.GetComponent<BoxCollider>();

        script_pathIndicator = gameObject.GetComponentInParent<PathIndicator>();
        rend = GetComponent<Renderer>();
        // Off by default, so only the step that PathIndicator has activated can be crossed.
        mbox_col.enabled = false;
    }

    void Start()
    {
        rend.material.SetColor("_SpecColor", Color.red);
    }

    void Update()
    {

    }

    public void ActivatePathTrigger()
    {
        // Fetched here too, so activation works even before this object's OnEnable has cached it.
        if (mbox_col == null)
        {
            mbox_col = this.gameObject.GetComponent<BoxCollider>();
        }

        mbox_col.enabled = true;

        SetActivateProperties();
    }

    public void SetActivateProperties()
    {
        if (rend == null)
        {
            rend = GetComponent<Renderer>();
        }

        rend.material.SetColor("_Color", Color.green);
    }


    void OnTriggerEnter(Collider _enterTrig)
    {
        if (_enterTrig.CompareTag("Player"))
        {
            mbox_col.enabled = false;
            script_pathIndicator.ActivateNextPath(this.gameObject.name);
            // Deactivating the object is what CheckIfAllPathSCrossed counts as crossed.
            mbox_col.gameObject.SetActive(false);
        }


    }
}
