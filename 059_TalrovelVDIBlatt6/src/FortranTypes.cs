/*
 * Two internal enums give a Fortran expression's kind and its data type; FortranType starts with
 * NO at -1.
 */
namespace Talrovel.VDI_Blatt6
{
  internal enum FortranExpressionType
  {
    No,
    Type,
    Variable,
    Function,
    Dimension,
    Parameter
  };

  internal enum FortranType
  {
    NO = -1,
    INTEGER,
    REAL,
    DOUBLE_PRECISION,
    LOGICAL,
    CHARACTER
  };
}
