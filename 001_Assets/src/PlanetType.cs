    /// <summary>
    /// 星球类型定义 
    /// </summary>
    public enum PlanetType
    {
        /// <summary>
        /// Zero means undefined.
        /// </summary>
        Undefined = 0,
        GREAT_WALL = 1,   //万里长城
        Player = 2,
        Pirate = 3,
        Rebel = 4,
        Res = 5,       //Res资源区块
        Res_Metal = 6, //RES 原料
        Res_Crystal = 7, //RES 晶矿
        Res_Energy = 8,  //RES 金属
        Res_Kryp = 9,  //RES 氮化晶体 未用到
        NPC=10,

        /// <summary>
        /// The NPC tiers run from 11 to 19.
        /// </summary>
        NPC_Fu = 11,
        NPC_Ying = 12,
        NPC_Xian = 13,
        NPC_JingyingJun = 14,
        NPC_Jun = 15,
        NPC_Zhou = 16,
        NPC_Du = 17,
        NPC_Ming = 18,
        NPC_Huang = 19,
        Grid = 20,  // 军团据点
		
		/// <summary>
		/// The newest value; add later entries after 21.
		/// </summary>
		FarmRes = 21,	// 探险洲物资器等要攻打的资源点（探险洲）
    }
