/*
 * A plain integer data row of build values per level, with no logic of its own.
 */
using UnityEngine;

public class cfg_state_build {
    public int lv {get;set;} 

    public int build {get;set;} 

    public int metal {get;set;} 

    public int crystal {get;set;} 

    public int energy {get;set;} 

    public int exp {get;set;} 

    public int face {get;set;} 

}
