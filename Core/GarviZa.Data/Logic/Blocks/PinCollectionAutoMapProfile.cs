/*
 * Declares an AutoMapper profile that registers no mappings.
 */
using AutoMapper;
using Protos.GarviZa;

namespace GarviZa.Data.Logic.Blocks
{
    public class PinCollectionAutoMapProfile : Profile
    {
        public PinCollectionAutoMapProfile()
        {
        }
    }
}
