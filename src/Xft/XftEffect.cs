/*
 * Declares the Xft enums and one struct, with no logic, only named values. Every enum's first
 * member is 0, explicitly or implicitly, so a default or zeroed field takes that first member.
 * EanFrame holds four ushort values named X, Y, Width and Height.
 */
namespace Xft
{
  using UnityEngine;

  public enum EEmitWay
  {
    ByRate,
    ByDistance,
    ByCurve
  }

  public enum AFFECTORTYPE
  {
    RotateAffector,
    UVAffector,
    UVRotAffector,
    ScaleAffector,
    ColorAffector,
    GravityAffector,
    BombAffector,
    AirFieldAffector,
    JetAffector,
    VortexAffector,
    TurbulenceAffector,
    DragAffector,
    SineAffector,
  }

  public enum UV_STRETCH
  {
    Vertical,
    Horizontal
  }

  /// <summary>
  /// WRAP_TYPE and COLOR_GRADUAL_TYPE share CLAMP, LOOP and REVERSE at 0 to 2, and the latter adds
  /// CURVE at 3.
  /// </summary>
  public enum WRAP_TYPE
  {
    CLAMP,
    LOOP,
    REVERSE
  }

  public enum UVTYPE
  {
    None = 0,
    TextureSheetAnimation,
    Scroll,
  }

  public enum ORIPOINT
  {
    CENTER = 0,
    LEFT_UP,
    LEFT_BOTTOM,
    RIGHT_BOTTOM,
    RIGHT_UP,
    BOTTOM_CENTER,
    TOP_CENTER,
    LEFT_CENTER,
    RIGHT_CENTER,
  }

  public enum EMITTYPE
  {
    POINT = 0,
    BOX = 1,
    SPHERE = 2,
    CIRCLE = 3,
    LINE = 4,
    Mesh = 5,
  }

  public enum RENDER_TYPE
  {
    Sprite = 0,
    RibbonTrail = 1,
    Cone = 2,
    CustomMesh = 3,
    Rope = 4,
    SphericalBillboard = 5,
  }

  public enum STYPE
  {
    BILLBOARD,
    BILLBOARD_SELF,
    XY,
    BILLBOARD_Y,
  }

  public enum BOMBDECAYTYPE
  {
    None = 0,
    Linear,
    Exponential
  };

  public enum GAFTTYPE
  {
    Planar = 0,
    Spherical
  };

  public enum DIRECTION_TYPE
  {
    Planar = 0,
    Cone,
    Sphere,
    Cylindrical,
  }

  public enum BOMBTYPE
  {
    Planar = 0,
    Spherical,
    Cylindrical,
  }

  public enum XCameraShakeType
  {
    Spring = 0,
    Curve,
  }

  /// <summary>
  /// After Light these numbers diverge from XftEventType: TimeScale is 4 here but 7 there, so
  /// casting between the two enums does not match names.
  /// </summary>
  public enum XEventType
  {
    CameraShake = 0,
    Sound,
    Light,
    CameraEffect,
    TimeScale,
  }

  public enum XftEventType
  {
    CameraShake = 0,
    Sound,
    Light,
    CameraRadialBlur,
    CameraGlow,
    CameraRadialBlurMask,
    CameraColorInverse,
    TimeScale,
  }

  public enum MAGTYPE
  {
    Fixed = 0,
    /// <summary>
    /// Keeping this member holds Curve01 at 2; removing it would renumber Curve01 to 1.
    /// </summary>
    Curve_OBSOLETE,
    Curve01,
  }

  public enum RSTYPE
  {
    NONE = 0,
    SIMPLE,
    CURVE,
    CURVE01,
    RANDOM
  }

  public enum COLLITION_TYPE
  {
    Sphere = 0,
    CollisionLayer,
    Plane,
  }

  public enum COLOR_CHANGE_TYPE
  {
    Constant = 0,
    Gradient,
  }

  public enum COLOR_GRADUAL_TYPE
  {
    CLAMP = 0,
    LOOP,
    REVERSE,
    CURVE,
  }

  public enum MESHEMIT_TYPE
  {
    ByVertex = 0,
    ByTriangle
  }

  public struct EanFrame
  {
    /// <summary>
    /// Each field is a ushort, so values range from 0 to 65535.
    /// </summary>
    public ushort X;
    public ushort Y;
    public ushort Width;
    public ushort Height;
  }
}
