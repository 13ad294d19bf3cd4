/*
 * Each frame casts a ray along fpsCam's forward and sets the crosshair: croosSelected on a carried
 * Obj, crossBig on any other Obj or ObjShotgun, else crossLittle.
 */
using UnityEngine;
using UnityEngine.UI;
public class P_Raycast : MonoBehaviour
{
    public Camera fpsCam;
    public float range = 100f;
    public RaycastHit hit;
    public Image crosshair;
    public Sprite crossLittle;
    public Sprite crossBig;
    public Sprite croosSelected;

  

    void Start()
    {
        
    }

    void Update()
    {
        Shoot();

        Debug.DrawRay(fpsCam.transform.position, fpsCam.transform.forward, Color.red);
    }

    void Shoot()
    {
        // With no distance given, the ray has no length limit; on a miss the crosshair keeps its
        // previous sprite.
        if (Physics.Raycast(fpsCam.transform.position, fpsCam.transform.forward, out hit))
        {
            Obj obj = hit.transform.GetComponent<Obj>();
            ObjShotgun shot = hit.transform.GetComponent<ObjShotgun>();
            if (obj != null && obj.beingCarried)
            {
                crosshair.sprite = croosSelected;
            }
            else
            {
                if (obj != null || shot != null)
                {
                    crosshair.sprite = crossBig;
                }
                else
                {
                    crosshair.sprite = crossLittle;
                }
            } 
        }
        
    }

    
}
