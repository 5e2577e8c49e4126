/*
 * The four chunk kinds are numbered 0 to 3 by their order.
 */
namespace Sims3.Net {
	public enum HttpGetFileChunkType : int {
		HeaderChunk,
		BodyChunk,
		HeaderAndBody,
		EndChunk
	}

} // namespace Sims3.Net
