namespace CSVMaker.My
{
}
