/*
 * Names five variable kinds, Bool through Vector3, inside the PlayMaker actions namespace.
 */
namespace HutongGames.PlayMaker.Actions
{

    public enum PlayMakerPhotonVarTypes   
    {
        Bool,
        Int,  
        Float,  
        String, 
        Vector3
    }


}
