/*
 * Holds the program's version number as a compile-time string constant.
 */
using System;

public class Version
{
   public const string Number = "1.00";
}
