/*
 * Lists the regional environments a user can sign in to. The EnumMember strings are the values
 * that the shared JSON options read and write, covering local, dev, stage and prod tiers and their
 * FR, EU and CGC variants.
 */
using System.Runtime.Serialization;

namespace Belrenix.CLI.Models;

public enum HpEnvironment
{
    [EnumMember(Value = "localdev")]
    LocalDev,
    [EnumMember(Value = "dev")]
    Dev,
    [EnumMember(Value = "stage")]
    Stage,
    [EnumMember(Value = "prod")]
    Prod,
    [EnumMember(Value = "localdevfr")]
    LocalDevFR,
    [EnumMember(Value = "devfr")]
    DevFR,
    [EnumMember(Value = "stagefr")]
    StageFR,
    [EnumMember(Value = "prodfr")]
    ProdFR,
    [EnumMember(Value = "prodeu")]
    ProdEU,
    [EnumMember(Value = "stagecgc")]
    StageCGC,
    [EnumMember(Value = "prodcgc")]
    ProdCGC
}
