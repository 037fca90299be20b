// Named by "using" lines of the Gateway message files; it holds no types.
namespace NextGenerationDataService.Protobuffer
{
}
