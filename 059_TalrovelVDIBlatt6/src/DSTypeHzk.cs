/*
 * Enumerates DS kinds with DSNone at -1 and the rest numbered from 0 in declaration order, so the
 * number in a name is not its value: DS010 is 0, and DS730, declared last, is 41.
 */
namespace Talrovel.VDI_Blatt6
{
  public enum DSTypeHzk
  {
    DSNone = -1,
    DS010,
    DS100,
    DS110,
    DS160,
    DS160_01,
    DS200,
    DS200_01,
    DS250,
    DS260,
    DS300,
    DS300_01,
    DS350,
    DS350_01,
    DS360,
    DS400,
    DS400_01,
    DS450,
    DS450_01,
    DS460,
    DS500,
    DS550,
    DS560,
    DS600,
    DS610,
    DS700,
    DS710_01,
    DS710_11,
    DS710_12,
    DS710_02,
    DS710_03,
    DS710_04,
    DS710_05,
    DS720,
    DS760,
    DS760_01,
    DS800,
    DS810,
    DS850,
    DS860,
    DS900,
    DS920,
    DS730
  };
}
