/*
 * Parameterless attribute with no members, usable only as a marker on whatever it decorates.
 */
using System;

namespace Evolution.EvoAgClient
{
  public class UseJsonParserAttribute : Attribute
  {
    public UseJsonParserAttribute()
    {
    }
  }
}
