\\ usa a macro mostraRegSIMD (dfnPresentationRegSIMD.asm, modulo macroSIMDReg) para mostrar xmm0
valores: .double 1.25,2.75
MOVUPD xmm0,[valores]
exec mostraRegSIMD()
