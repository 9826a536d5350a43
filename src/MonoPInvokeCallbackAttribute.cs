/*
 * Defines an attribute whose constructor takes a Type and keeps nothing from it.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute {
  public MonoPInvokeCallbackAttribute(Type type) { }
}
