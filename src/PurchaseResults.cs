/*
 * Reacts to a completed in-app purchase by its product id and shows the purchase dialogue with an
 * animation. Fulfill logs a message for each known id, while the remove-ads id also stores a saved
 * flag and hides ads.
 */
using UnityEngine;
using UnityEngine.Purchasing;
public class  PurchaseResults: MonoBehaviour
 {

 public GameObject Purhase_Dialogue;
public GameObject Success_Dialogue;
public RectTransform Purchase_Dialogue_Anim;
    // Start is called before the first frame update
    private void Start()
    {

      
    }

        /// <summary>
        /// A null product does nothing. Ids must match exactly, so any other id reaches the default
        /// case and is only logged.
        /// </summary>
        public void Fulfill( Product product )
    {
        if( product != null )
        {
            switch( product.definition.id )
            {
                case "com.quadjeep.setone":
                    Debug.Log( "You Got Money1!" );
                    break;
                case "com.quadjeep.settwo":
                    Debug.Log( "You Got Money1!" );
                    break;
                case "com.quadjeep.setthree":
                    Debug.Log( "You Got Money1!" );
                    break;
                   case "com.quadjeep.setfour":
                    Debug.Log( "You Got Money1!" );
                    break;
                    case "com.angry.cheetah.wild.sim.removeads":
                    Debug.Log( "No ads!!!!" );
                    // Saving the flag with PlayerPrefs keeps the remove-ads choice across later
                    // sessions under the key "removeAds".
                    PlayerPrefs.SetInt("removeAds",1 );
                    PlayerPrefs.Save();
                    AdNetwork.hideAdmob();
                    break;
            
                default:
                    Debug.Log( string.Format( "Unrecognized productId \"{0}\"", product.definition.id ) );
                    break;
            }
        }
       
    }

    public void Play_Purchase_Dialogue_Anim ()
    {
        // The dialogue object is activated before the animation plays.
        Purhase_Dialogue.SetActive(true);
        // The object referenced by Purchase_Dialogue_Anim needs an Animation component for this
        // call.
        Purchase_Dialogue_Anim.GetComponent<Animation>().Play();
    }

}
