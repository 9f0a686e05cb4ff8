/*
 * Declares the protobuf enum for comment block text sizes. Each member pairs a fixed wire number
 * with the protobuf text name held in OriginalName.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protos.GarviZa {

  #region Enums
  public enum CommentBlockTextSize {
    /// <summary>
    /// Zero is the C# default, so a size that was never set reads as Unspecified, not Small.
    /// </summary>
    [pbr::OriginalName("COMMENT_BLOCK_TEXT_SIZE_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("COMMENT_BLOCK_TEXT_SIZE_SMALL")] Small = 1,
    [pbr::OriginalName("COMMENT_BLOCK_TEXT_SIZE_MEDIUM")] Medium = 2,
    [pbr::OriginalName("COMMENT_BLOCK_TEXT_SIZE_LARGE")] Large = 3,
    [pbr::OriginalName("COMMENT_BLOCK_TEXT_SIZE_HUGE")] Huge = 4,
  }

  #endregion
}

#endregion Designer generated code
