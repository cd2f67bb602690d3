/*
 * NPC click panel subclass with no members of its own, so it behaves like OnClickNPC_pp.
 */
using UnityEngine;

public class OnClickFriend_pp : OnClickNPC_pp
{
}
