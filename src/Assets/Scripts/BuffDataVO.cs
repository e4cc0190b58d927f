using System;
using UnityEngine;

/// <summary>
/// [Serializable] lets Unity serialize this plain class when it is a field of a serialized object.
/// Only public (or SerializeField) fields are included, so a new value must follow that rule to be
/// stored.
/// </summary>
[Serializable]
public class BuffDataVO
{
    public int id; // ไอดี
    public bool isDebuff; // ติดลบ
    public bool isStackable; // สร้างได้หลายอัน
    public int turn; // จำนวนเทิร์น
    public int xTurn; // เทิร์นปัจจุบัน
    public int xTurnMax; // เทิร์นสกิล
    public string text; // ข้อความ

    /// <summary>
    /// Stat values come in two groups: ints here and a float "Rate" group below with the same names
    /// plus "Rate". A new stat needs an entry in both groups to match the rest.
    /// </summary>
    public int sStr; // ความแข็งแกร่ง
    public int sAgi; // ความสามารถ
    public int sVit; // อดทน
    public int sInt; // ความคิด
    public int sDex; // ความคล่องแคล่ว
    public int sLuk; // โชค

    public float sStrRate; // ความแข็งแกร่ง
    public float sAgiRate; // ความสามารถ
    public float sVitRate; // อดทน
    public float sIntRate; // ความคิด
    public float sDexRate; // ความคล่องแคล่ว
    public float sLukRate; // โชค

    public float healthPoint; // พลังชีวิต
    public float healthPointRegeneration; // การฟื้นฟูพลังชีวิต
    public float spiritPoint; // พลังจิตใจ
    public float spiritPointRegeneration; // การฟื้นฟูพลังจิตใจ

    public float healthPointRate; // พลังชีวิต
    public float healthPointRegenerationRate; // การฟื้นฟูพลังชีวิต
    public float spiritPointRate; // พลังจิตใจ
    public float spiritPointRegenerationRate; // การฟื้นฟูพลังจิตใจ

    public float physicalAttack; // โจมตีกายภาพ
    public float magicalAttack; // โจมตีเวทย์มนต์
    public float physicalDefense; // ป้องกันกายภาพ
    public float magicalDefense; // ป้องกันเวทย์มนต์

    public float physicalAttackRate; // โจมตีกายภาพ
    public float magicalAttackRate; // โจมตีเวทย์มนต์
    public float physicalDefenseRate; // ป้องกันกายภาพ
    public float magicalDefenseRate; // ป้องกันเวทย์มนต์

    public float fleeRate; // หลบหลีก
    public float perfectFleeRate; // หลบหลีกสมบูรณ์
    public float hitRate; // โจมตีโดน
    public float criticalRate; // โจมตีติดคริติคอล
    public float criticalDefenseRate; // ทนทานคิริติคอล
    public float criticalDamageRate; // ค่าตีคริติคอล

    /// <summary>
    /// attackSpeed is an int, while the other combat values are floats.
    /// </summary>
    public int attackSpeed; // การตี

    public bool isStun; // ติดสตัน
    public float attackCheckHarder; // เช็คการโจมตี

    public float damage; // ค่าตี

    public float healHP; // ฮีล HP
    public float healHPRate; // ฮีล HP Rate
    public float healSP; // ฮีล SP
    public float healSPRate; // ฮีล SP Rate
}
