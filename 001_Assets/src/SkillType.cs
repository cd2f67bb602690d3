/// <summary>
/// Fifteen skill type codes, 1 through 15, in groups of three: attack, defense and hp for ships 1
/// to 5. These are the same keys DataSkill's icon map uses.
/// </summary>
public class SkillType
{
    public const int Ship1Attack = 1;

    public const int Ship1Defense = 2;

    public const int Ship1Hp = 3;

    public const int Ship2Attack = 4;

    public const int Ship2Defense = 5;

    public const int Ship2Hp = 6;

    public const int Ship3Attack = 7;

    public const int Ship3Defense = 8;

    public const int Ship3Hp = 9;

    public const int Ship4Attack = 10;

    public const int Ship4Defense = 11;

    public const int Ship4Hp = 12;

    public const int Ship5Attack = 13;

    public const int Ship5Defense = 14;

    public const int Ship5Hp = 15;

}
