grammar ExpEvaluator;

expr
    : term ((PLUS | MINUS) term)*   # Arith
    | characters                    # Str
    ;

term
    : signedAtom ((MULT | DIV) signedAtom)*
    ;

signedAtom
    : PLUS signedAtom   # Positive
    | MINUS signedAtom  # Negetive
    | atom              # Atomic
    ;

atom
    : number                # num
    | variable              # var
    | LPAREN expr RPAREN    # paren
    ;

number
    : SCIENTIFIC_NUMBER # sci
    | INTEGER           # int
    ;

characters
    : STRING
    ;

variable
    : IDENTIFIER
    ;

SCIENTIFIC_NUMBER : DIGIT+ '.' DIGIT* EXPONENT? | '.' DIGIT+ EXPONENT? | DIGIT+ EXPONENT ;
INTEGER : DIGIT+ ;
STRING : '\'' ( ~'\'' | '\'\'' )* '\'' ;
IDENTIFIER : [a-zA-Z_] [a-zA-Z_0-9$#]* ;
LPAREN : '(' ;
RPAREN : ')' ;
PLUS : '+' ;
MINUS : '-' ;
MULT : '*' ;
DIV : '/' ;
WS : [ \t\r\n]+ -> skip ;

fragment DIGIT : [0-9] ;
fragment EXPONENT : [eE] [+\-]? DIGIT+ ;
