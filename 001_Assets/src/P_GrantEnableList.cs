/*
 * Two lists of P_GrantEnableItem user entries; setEnabled and setDisabled switch an entry by
 * writing uchief as 3 or 0.
 */
using System;
using System.Collections.Generic;

public class P_GrantEnableList
{
	public List<P_GrantEnableItem> enable_list;
	public List<P_GrantEnableItem> general_list;
	
}
public class P_GrantEnableItem
{
	public string uname;
	public Int32 upower;
	public Int32 ulevel;
	public Int32 uid;
	public Int32 uchief;

    public void setEnabled()
    {
        uchief = 3;
    }

    public void setDisabled()
    {
        uchief = 0;
    }
}
