/*
 * A plain integer data row marked [System.Serializable], with no logic.
 */
using UnityEngine;
[System.Serializable]
public class cfg_lv_state {
    public int lv {get;set;} 

    public int exp {get;set;} 

    public int store_metal {get;set;} 

    public int store_crystal {get;set;} 

}
