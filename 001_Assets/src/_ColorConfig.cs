/*
 * Static color tables for quality tiers, rank and planet state. The Color array and the hex string
 * table hold the same nine colors in the same order.
 */
using UnityEngine;

public static class _ColorConfig {
	private static readonly Color[] Qua = new []
	{
		new Color (204f/255f, 204f/255f, 204f/255f),
		new Color (000, 204/255f, 255/255f),
		new Color (000, 255/255f, 051/255f),
		new Color (255/255f, 204/255f, 000),
		new Color (255/255f, 51/255f, 051/255f),
		new Color (204/255f, 051/255f, 255/255f),
		new Color (000, 255/255f, 255/255f),
		new Color (255/255f, 153/255f, 000),
		new Color (000, 102/255f, 255/255f),
	};

	private static readonly string[] _quaColorText = new string[]
	{
		"#CCCCCCFF",
		"#00CCFFFF",
		"#00FF33FF",
		"#FFCC00FF",
		"#FF3333FF",
		"#CC33FFFF",
		"#00FFFFFF",
		"#FF9900FF",
		"#0066FFFF",
	};

	/// <summary>
	/// qua is 1-based, so qua 1 maps to entry 0, and no range check is made here.
	/// </summary>
	public static Color GetQuaColor(int qua)
	{
		return Qua [qua - 1];
	}

	public static string GetQuaColorText(int qua)
	{
		// Values outside 1 to the table length fall back to tier 1, so qua 0 or qua 12 returns
		// #CCCCCCFF.
		if(qua <= 0 || qua > _quaColorText.Length)
		{
			qua = 1;
		}

		return _quaColorText [qua-1];
	}

    public static Color GetChiefColor(int chief)
    {
        // Ranks 1 and 2 reuse the tier 6 and tier 4 colors, and any other unlisted value gets tier
        // 1.
        switch (chief)
        {
            case 1: //指挥官
                return Qua[5]; //紫色
            case 2: //舰队长
                return Qua[3]; //金色
            case 3: //舰长
                return new Color(129f/255, 0.9019608f, 1f); //蓝色
            default:
                return Qua[0];
        }
    }
	public static string GetStateColor(int state)
	{
		// States not listed below return an empty string.
		string tmp = string.Empty;
		PLANET_STATE enum_state = STATE_Utils.GetState(state);
		switch(enum_state)
		{
		case PLANET_STATE.Empire:
			tmp = "#00FF33FF";
			break;
		case PLANET_STATE.Union:
			tmp = "#00CCFFFF";
			break;
		case PLANET_STATE.Republic:
			tmp = "#FF3333FF";
			break;
		case PLANET_STATE.Pirate:
			tmp = "#FF3333FF";
			break;
		}

		return tmp;
	}

}
