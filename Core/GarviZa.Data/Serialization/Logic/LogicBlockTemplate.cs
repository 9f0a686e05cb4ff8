using AutoMapper;
using Protos;
using Protos.GarviZa;
using System;
using GarviZa.Data.Logic;
using GarviZa.Data.Serialization;
using System.Linq;
namespace GarviZa.Data.Serialization.Logic
{
    /// <summary>
    /// Describes a LogicBlock to be stamped out later
    /// </summary>
    [AutoMap(typeof(LogicBlockTemplate_DTO), ReverseMap = true)]
    public class LogicBlockTemplate
    {
        /// <summary>
        /// Guid of the type of block
        /// </summary>
        public Guid BlockTypeGuid { get; set; }
        /// <summary>
        /// X Position
        /// </summary>
        public double PositionX { get; set; }
        /// <summary>
        /// Y Position
        /// </summary>
        public double PositionY { get; set; }
        /// <summary>
        /// Display name of the block
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Validity check of the block's loaded data
        /// </summary>
        public bool DataToLoad
            => BlockData is not null && BlockData.Datas.Any();
        /// <summary>
        /// ID of the block
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Data from the stamp point
        /// </summary>
        public SspTypeDatas? BlockData { get; set; } = new SspTypeDatas();
    }
}
