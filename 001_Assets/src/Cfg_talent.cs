/*
 * A plain data row. time and first_time are long; every other value is an int.
 */
using UnityEngine;

public class cfg_talent {
    public int id {get;set;} 

    public int talent {get;set;} 

    public int level {get;set;} 

    public int buff {get;set;} 

    public int qua {get;set;} 

    public int need_gold {get;set;} 

    public long time {get;set;} 

    public long first_time {get;set;} 

    public int building_type {get;set;} 

    public int building_level {get;set;} 

}
