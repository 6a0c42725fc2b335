/*
 * Lists six blend modes as an enum; no behavior is attached here.
 */
using UnityEngine; 
 
public enum BlendMode {Copy, Multiply, MultiplyDouble, Add, AddSmoooth, Blend} 
