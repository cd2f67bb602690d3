/// <summary>
/// A plain data row of ints and one unparsed string, with no logic.
/// </summary>
public class cfg_work_shop {
    public int team_type {get;set;} 

    public string product_need {get;set;} 

    public int produce_time {get;set;} 

    public int blv_need {get;set;} 

    public int graph_qua {get;set;} 

}
