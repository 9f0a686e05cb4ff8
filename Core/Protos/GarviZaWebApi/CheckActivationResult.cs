/*
 * Lists the outcomes of an activation check as a protobuf enum: one success value and four
 * distinct error values, with Unspecified at zero.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protos.GarviZaWebApi {

  #region Enums
  public enum CheckActivationResult {
    [pbr::OriginalName("CHECK_ACTIVATION_RESULT_UNSPECIFIED")] Unspecified = 0,
    /// <summary>
    /// Activated (1) is the only success outcome. Every other named value from 2 to 5 is an error,
    /// and zero means no result was set.
    /// </summary>
    [pbr::OriginalName("CHECK_ACTIVATION_RESULT_ACTIVATED")] Activated = 1,
    [pbr::OriginalName("CHECK_ACTIVATION_RESULT_ERROR_INVALID_CODE")] ErrorInvalidCode = 2,
    [pbr::OriginalName("CHECK_ACTIVATION_RESULT_ERROR_WRONG_EMAIL")] ErrorWrongEmail = 3,
    [pbr::OriginalName("CHECK_ACTIVATION_RESULT_ERROR_CODE_TOO_OLD")] ErrorCodeTooOld = 4,
    [pbr::OriginalName("CHECK_ACTIVATION_RESULT_ERROR_USER_NOT_FOUND")] ErrorUserNotFound = 5,
  }

  #endregion

}

#endregion Designer generated code
