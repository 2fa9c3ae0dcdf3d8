/*
 * Declares the game's enumerations: cells, effects, scenes, skills, hand animations, jewel powers
 * and types, missions, screen anchors, sounds and special objects at global scope, with music and
 * sound IDs inside the SolsaLio namespace. Most enums number their members from zero in order,
 * while Effects and JewelPower use explicit, non-sequential values.
 */
using UnityEngine;
using System;

public enum CellType
{
    Closed = 0,
    Transparent = 1,
    Water = 2,
    BlockIce1 = 3,
    BlockIce2 = 4,
    BlockIce3 = 5,
    Crate = 6,
    Crate2 = 7,
    Rock = 8,
    Rock2 = 9,
    Bejeweled = 10,
    Locked = 11,
    Ice = 12,
} 
public enum Effects
{
    /// <summary>
    /// The only member is 17, so a zero or other unlisted integer cast to Effects has no name.
    /// </summary>
    EffectBreakBox = 17,
} 
public enum GameScene
{
    Menu = 0,
    GamePlay = 1,
    Loading = 2,
} 
public enum GameSkills
{
    Hammer = 0,
    Bomb = 1,
    Magic = 2,
    None = 3,
} 
public enum HandAnim
{
    Move = 0,
    Tap = 1,
    Pin = 2,
    Swipe = 3,
    Pan = 4,
} 
/// <summary>
/// No member is zero, so default(JewelPower) has no name, and the values are out of order: MAGIC is
/// 8 while TIME is 4.
/// </summary>
public enum JewelPower
{
    BOOM = 1,
    ROW_LIGHTING = 2,
    COLLUMN_LIGHTING = 3,
    MAGIC = 8,
    TIME = 4,
    BEJEWELED = 5,
} 
public enum JewelsType
{
    Yellow = 0,
    Blue = 1,
    Violet = 2,
    Orange = 3,
    Red = 4,
    Green = 5,
    White = 6,
    JewelStar = 7,
    Thunder = 8,
    Ingredient = 9,
    None = 10,
} 
/// <summary>
/// Each flag is a distinct power of two, equal to 1 shifted left by the matching MissionType value,
/// so GetJewel | GetScore gives 9.
/// </summary>
[Flags]
public enum MissionCombine
{
    GetJewel = 1,
    BreakJelly = 2,
    DropIngredient = 4,
    GetScore = 8,
    BreakJewel = 16,
    BreakBoxes = 32,
    JewelStar = 64,
    Bricks = 128,
    LockedJewel = 256,
} 
public enum MissionType
{
    GetJewel = 0,
    BreakBlock = 1,
    DropSpecial = 2,
    GetScore = 3,
    BreakJewel = 4,
    BreakBoxes = 5,
    JewelStar = 6,
    Bricks = 7,
    LockedJewel = 8,
    /// <summary>
    /// Count equals the nine kinds above it.
    /// </summary>
    Count = 9,
} 
public enum ScreenOffset
{
    Bottom = 0,
    Top = 1,
    Left = 2,
    Right = 3,
    Center = 4,
    TopLeft = 5,
    TopRight = 6,
    BottomLeft = 7,
    BottomRight = 8,
} 
public enum SoundEvent
{
    Star1 = 0,
    Star2 = 1,
    Star3 = 2,
    WinSound = 3,
    TransitionIn = 4,
    TransitionOut = 5,
    Logo = 6,
    SwirlSkill = 7,
    Combine = 8,
    Cricket = 9,
    Wolf = 10,
    SandStorm = 11,
    Bird = 12,
    Rain = 13,
    Bubble = 14,
    Torch = 15,
    Wave = 16,
    Ice = 17,
    AnimalGrowl = 18,
    BGMenu = 19,
    BGPlay = 20,
    BGMap = 21,
    TutEnter = 22,
} 
public enum SpecialObject
{
    Box = 0,
    Bejeweled = 1,
    Bird = 2,
    BirdBreakJewel = 3,
    BeeHoldJewel = 4,
    EnemyCreateHole = 5,
    SpecialItems = 6,
    Hero = 7,
} 
public enum TransitionDir
{
    Out = 0,
    In = 1,
} 
namespace SolsaLio
{
    using UnityEngine;
    using System;

    public enum GameMusic
    {
        MUSIC_MENU = 0,
        MUSIC_INGAME = 1,
        /// <summary>
        /// MUSIC_COUNT equals the two tracks before it.
        /// </summary>
        MUSIC_COUNT = 2,
    } 
    public enum GameSound
    {
        Click = 0,
        SOUND_CLICK = 1,
        SOUND_JEWELCRL = 2,
        SOUND_BOMB = 3,
        SOUND_BLIZ = 4,
        SOUND_ELECTRIC = 5,
        SOUND_UNSWAP = 6,
        SOUND_ICECRASH = 7,
        SOUND_LOCKCRASH = 8,
        SOUND_PASS = 9,
        SOUND_FAIL = 10,
        SOUND_FALL = 11,
        SOUND_COMBINE_BOMB = 12,
        SOUND_COMBINE_ELECT = 13,
        /// <summary>
        /// SOUND_COUNT equals the fourteen sounds before it.
        /// </summary>
        SOUND_COUNT = 14,
    } 
}
