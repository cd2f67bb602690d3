/*
 * Converts a numeric state code to PLANET_STATE: 1 Empire, 2 Union, 3 Republic, anything else
 * Pirate.
 */
using UnityEngine;

public static class STATE_Utils {
    public static PLANET_STATE GetState(int state){
        switch(state){
            case 1:return PLANET_STATE.Empire;
            case 2:return PLANET_STATE.Union;
            case 3:return PLANET_STATE.Republic;
            default:return PLANET_STATE.Pirate;
        }
    }
}
