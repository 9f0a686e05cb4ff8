/*
 * Reports an error when a loop gateway's input signal comes straight from another loop gateway; an
 * unconnected input passes.
 */
using GarviZa.Data.Logic.Blocks;
using GarviZa.Data.Validation;

public class LoopGatewayRule : BlockValidationRule<LoopGateway>
{
    public override IEnumerable<ErrorItem> ValidateOverride(LoopGateway block)
    {
        if (block.Input.Signal?.SourceBlock is LoopGateway)
            yield return new ErrorItem(this, ValidationErrorSeverity.Error, GarviZa.Data.Properties.Resources.Validation_LoopGatewayInputIsLoopGateway, block);
    }
}
