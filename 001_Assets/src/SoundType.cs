/// <summary>
/// Maps named sounds to integer ids held as int constants rather than an enum, so callers pass
/// plain ints. Ids do not follow name order and have gaps, so look each value up instead of
/// inferring it from its neighbours.
/// </summary>
public static class SoundType
{
	/// <summary>
	/// Zero is also the default of any int field, so an unset sound field reads as ST_None.
	/// </summary>
	public const int ST_None = 0;
	public const int ID_1003 = 1;
	public const int Bg_01 = 2;
	public const int Bg_02 = 3;
	public const int Bg_04 = 4;
	/// <summary>
	/// Background ids jump here from 4 to 45, so Bg_05 and Bg_06 do not continue the Bg_01 to Bg_04
	/// run.
	/// </summary>
	public const int Bg_05 = 45;
	public const int Bg_06 = 46;
	public const int ID_2001 = 8;
	public const int ID_2002 = 9;
	public const int ID_2003 = 7;
	public const int ID_2004 = 10;
	public const int ID_2005 = 13;
	public const int ID_2006 = 14;
	public const int ID_2007 = 16;
	public const int ID_2008 = 24;
	public const int ID_2009 = 25;
	public const int ID_2010 = 26;
	public const int ID_2011 = 27;
	public const int ID_2012 = 28;
	public const int ID_2013 = 32;
	public const int ID_2014 = 33;
	public const int ID_2015 = 38;
	public const int ID_2016 = 17;
	public const int ID_3001 = 11;
	public const int ID_3002 = 12;
	public const int ID_3003 = 15;
	public const int ID_3004 = 19;
	public const int ID_3005 = 20;
	public const int ID_3006 = 21;
	public const int ID_3007 = 22;
	public const int ID_3008 = 23;
	public const int ID_3009 = 29;
	public const int ID_3010 = 30;
	public const int ID_3011 = 36;
	public const int ID_3012 = 37;
	public const int ID_3013 = 31;
	public const int ID_3014 = 43;
	public const int ID_3015 = 44;
	/// <summary>
	/// ID_3016, ID_3021 and ID_3026 all equal 52, so code comparing these ids cannot tell them
	/// apart.
	/// </summary>
	public const int ID_3016 = 52;
	public const int ID_3017 = 48;
	public const int ID_3018 = 49;
	public const int ID_3019 = 50;
	public const int ID_3020 = 51;
	public const int ID_3021 = 52;
	public const int ID_3022 = 58;
	public const int ID_3023 = 59;
	public const int ID_3024 = 60;
	public const int ID_3025 = 61;
	public const int ID_3026 = 52;
	public const int ID_3027 = 53;
	public const int ID_3028 = 54;
	public const int ID_3029 = 55;
	public const int ID_3030 = 56;
	public const int ID_4001 = 5;
	public const int ID_4002 = 18;
	public const int ID_4003 = 34;
	public const int ID_4004 = 35;
	public const int ID_5001 = 6;
	public const int ID_5002 = 39;
	public const int ID_5003 = 40;
	public const int ID_5004 = 41;
	public const int ID_5005 = 42;
}
