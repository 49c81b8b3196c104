/*
 * Model IDs as enum values: none is 0, playable characters use 80001 upwards with male and female
 * on consecutive numbers, and two monsters use 92xxx. Ninja and bountyHunter are declared out of
 * numeric order, so use the values, not member order.
 */
using UnityEngine;

/// <summary>
/// 模型id. 与代码逻辑无关
/// </summary>
public enum kModelId
{
    none = 0,

    // character.
    original_male = 80001,
    original_female = 80002,
    banker_male = 80003,
    banker_female = 80004,
    soldier_male = 80005,
    soldier_female = 80006,
    detective_male = 80007,
    detective_female = 80008,
    rockStar_male = 80009,
    rockStar_female = 80010,
    ninja_male = 80013,
    ninja_female = 80014,
    bountyHunter_male = 80011,
    bountyHunter_female = 80012,
    mage_male = 80015,
    mage_female = 80016,
    knight_male = 80017,
    knight_female = 80018,
    dinosaur_male = 80019,
    dinosaur_female = 80020,
    angel_male = 80021,
    angel_female = 80022,
    duck_male = 80023,
    duck_female = 80024,

    werewolf = 92015,
    succubus = 92019,
}
