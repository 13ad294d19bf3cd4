/*
 * Declares an attribute that takes a Type its constructor ignores.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
  public MonoPInvokeCallbackAttribute(Type type){

  }
}
